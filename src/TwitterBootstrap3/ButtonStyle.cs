/*
 * Bootstrap 3 button styles, with CSS class names held in Description attributes; None maps to an
 * empty string.
 */
using System.ComponentModel;

namespace TwitterBootstrap3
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
		[Description("btn-link")]
		Link,
		[Description("")]
		None
	}
}
