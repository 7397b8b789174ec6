/*
 * Bootstrap 3 form layouts, where _NotSet is the default zero value.
 */
namespace TwitterBootstrap3
{
	public enum FormType
	{
		_NotSet,
		Horizontal,
		Inline
	}
}
