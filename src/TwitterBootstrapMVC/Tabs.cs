using TwitterBootstrapMVC.Infrastructure;

namespace TwitterBootstrapMVC
{
    /// <summary>
    /// Settings object of a tabbable block: the outer div takes the position class, while the
    /// tabs class and the justified flag are read by the tabs builder for its list.
    /// </summary>
    public class Tabs : HtmlElement
    {
        internal bool _justified;
        internal string _tabsClass;

        public Tabs()
            : base("div")
        {
            EnsureClass("tabbable");
        }

        /// <summary>
        /// Replaces the class of the tab list; "nav-tabs" is used when none is set.
        /// </summary>
        internal void SetTabsClass(string tabsClass)
        {
            _tabsClass = tabsClass;
        }
    }
}
