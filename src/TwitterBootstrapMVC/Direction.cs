/*
 * Four placement directions, with Left as the default zero value.
 */
namespace TwitterBootstrapMVC
{
	public enum Direction
	{
		Left,
		Right,
        Bottom,
        Top
	}
}
