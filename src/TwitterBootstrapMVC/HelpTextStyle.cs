/*
 * Two help text layouts, Inline and Block; Inline is the default zero value.
 */
namespace TwitterBootstrapMVC
{
	public enum HelpTextStyle
	{
		Inline,
		Block
	}
}
