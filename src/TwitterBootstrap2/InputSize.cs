/*
 * Bootstrap 2 input widths, each mapped to a CSS class name through its Description attribute;
 * _NotSet is the default zero value and maps to an empty string.
 */
using System.ComponentModel;

namespace TwitterBootstrap2
{
	public enum InputSize
	{
		[Description("")]
		_NotSet,
		[Description("input-block-level")]
		BlockLevel,
		[Description("input-mini")]
		Mini,
		[Description("input-small")]
		Small,
		[Description("input-medium")]
		Medium,
		[Description("input-large")]
		Large,
		[Description("input-xlarge")]
		XLarge,
		[Description("input-xxlarge")]
		XXLarge
	}
}
