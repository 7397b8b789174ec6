/*
 * Button size choices, where Default is the zero value.
 */
namespace TwitterBootstrapMVC
{
	public enum ButtonSize
	{
		Default,
		Large,
		Small,
		Mini
	}
}
