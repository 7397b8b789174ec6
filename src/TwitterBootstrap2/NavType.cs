/*
 * Bootstrap 2 navigation styles, each tagged with its nav CSS class name.
 */
using System.ComponentModel;

namespace TwitterBootstrap2
{
	public enum NavType
	{
		[Description("nav-tabs")]
		Tabs,
		[Description("nav-pills")]
		Pills,
		[Description("nav-list")]
		List
	}
}
