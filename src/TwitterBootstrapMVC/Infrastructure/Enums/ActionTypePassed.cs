namespace TwitterBootstrapMVC.Infrastructure.Enums
{
	using System;
	using TwitterBootstrapMVC.Controls;

	/// <summary>
	/// Action types rendered based on the action being supplied
	/// and what type of input - text/html
	/// </summary>
	public enum ActionTypePassed
	{
		/// <summary>
		/// The three Html kinds come first, then the same three for Ajax.
		/// </summary>
		HtmlRegular,
		HtmlActionResult,
		HtmlTaskResult,
		AjaxRegular,
		AjaxActionResult,
		AjaxTaskResult,
	}
}
