using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC
{
    /// <summary>
    /// Settings object of an accordion; the id links each panel's toggle to the group.
    /// </summary>
    public class Accordion : HtmlElement
    {
        internal string Id { get; private set; }
        /// <summary>
        /// 1-based position of the panel shown open; 0 leaves every panel closed.
        /// </summary>
        internal int _activePanel;
        internal bool _isIndexed;

        public Accordion(string id)
            : base("div")
        {
            Id = id;
            htmlAttributes.AddOrReplace("id", id);
            EnsureClass(VersionSpecific.Version == 2 ? "accordion" : "panel-group");
        }

        public Accordion ActivePanel(int panelNumber)
        {
            _activePanel = panelNumber;
            return this;
        }
    }
}
