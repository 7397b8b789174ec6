/*
 * Alert color choices for Bootstrap 3, with no CSS class text attached to the members.
 */
namespace TwitterBootstrap3
{
	public enum AlertColor
	{
		Info,
		Warning,
		Success,
		Danger
	}
}
