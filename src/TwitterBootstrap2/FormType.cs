/*
 * Bootstrap 2 form layouts; _NotSet comes first, so it is the default zero value.
 */
namespace TwitterBootstrap2
{
	public enum FormType
	{
		_NotSet,
		Horizontal,
		Inline,
		Search
	}
}
