/*
 * Bootstrap 2 button styles, each carrying its CSS class name in a Description attribute, read
 * through System.ComponentModel; None carries an empty string.
 */
using System.ComponentModel;

namespace TwitterBootstrap2
{
	public enum ButtonStyle
	{
		[Description("btn-default")]
		Default,
		[Description("btn-primary")]
		Primary,
		[Description("btn-info")]
		Info,
		[Description("btn-success")]
		Success,
		[Description("btn-warning")]
		Warning,
		[Description("btn-danger")]
		Danger,
		[Description("btn-inverse")]
		Inverse,
		[Description("btn-link")]
		Link,
		[Description("")]
		None
	}
}
