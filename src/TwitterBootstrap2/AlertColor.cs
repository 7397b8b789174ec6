/*
 * Alert color choices for Bootstrap 2, with no CSS class text attached to the members.
 */
namespace TwitterBootstrap2
{
	public enum AlertColor
	{
		Info,
		Error,
		Success
	}
}
