/*
 * Defines four row colors: success, warning, info and danger.
 */
namespace TwitterBootstrapMVC
{
	public enum RowColor
	{
		Success,
		Warning,
		Info,
		Danger
	}
}
