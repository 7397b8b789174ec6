namespace TwitterBootstrapMVC.Infrastructure.Enums
{
	using TwitterBootstrapMVC.Controls;

	/// <summary>
	/// Specifies input types - Proper types, plus added for this library
	/// </summary>
	public enum BootstrapInputType
	{
		/// <summary>
		/// Don't set explicity - set by T4 MVC Helpers/Conventions
		/// </summary>
		#pragma warning disable 1591
		_NotSet = 0,
		/// <summary>
		/// Explicit 1 keeps _NotSet as the zero value, so an unassigned field reads as not set.
		/// </summary>
		TextBox = 1,
		Password ,
		File,
		CheckBox,
		CheckBoxList,
		Radio,
		RadioList,
		RadioTrueFalse,
		DropDownList,
		ListBox,
		TextArea,
		DisplayText,
		Display,
		Editor,
		Custom,
		Link,
		ActionLink,
		ActionLinkButton,
		Text,
		#pragma warning restore 1591
	}
}
