using System;
using System.ComponentModel;

namespace TwitterBootstrapMVC.Controls
{
	/// <summary>
	/// Control Group Type enumeration
	/// </summary>
	public enum ControlGroupType
	{
		/// <summary>
		///(DEFAULT) forces to label to display normally if it is empty/null/whitespace
		/// </summary>
		textboxLike = 0, //default

		/// <summary>
		/// allows the label to collapse if empty/null/whitespace
		/// </summary>
		checkboxLike,
	}

	/// <summary>
	/// specifies the particular portion of the modal being rendered.
	/// </summary>
	internal enum ModalSection
	{
		#pragma warning disable 1591
		/// <summary>
		/// Internal, so only this library picks which modal section is rendered.
		/// </summary>
		Header,
		Body,
		Footer
		#pragma warning restore 1591
	}
}

namespace TwitterBootstrapMVC.Infrastructure.Enums
{
	/// <summary>
	/// Each Description holds the panel CSS class for that look; Default is zero, so an unset
	/// PanelStyle gives panel-default.
	/// </summary>
	public enum PanelStyle
	{
		[Description("panel-default")]
		Default,
		[Description("panel-primary")]
		Primary,
		[Description("panel-info")]
		Info,
		[Description("panel-success")]
		Success,
		[Description("panel-warning")]
		Warning,
		[Description("panel-danger")]
		Danger,
		[Description("")]
		None,
	}
}
