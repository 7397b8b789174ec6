/*
 * Bootstrap 3 navigation styles, tagged with tab, pill or navbar class names.
 */
using System.ComponentModel;

namespace TwitterBootstrap3
{
	public enum NavType
	{
		[Description("nav-tabs")]
		Tabs,
		[Description("nav-pills")]
		Pills,
        [Description("navbar-nav")]
        NavBar
	}
}
