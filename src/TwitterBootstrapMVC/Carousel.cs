using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC
{
    /// <summary>
    /// Settings object of a carousel. Under Bootstrap 2 the prev/next values are the controls'
    /// HTML, otherwise they are the CSS class of the icon span inside each control.
    /// </summary>
    public class Carousel : HtmlElement
    {
        internal string _prev;
        internal string _next;

        public Carousel(string id)
            : base("div")
        {
            htmlAttributes.AddOrReplace("id", id);
            htmlAttributes.AddOrMergeCssClass("class", "carousel slide");

            if (VersionSpecific.Version == 2)
            {
                _prev = "&lsaquo;";
                _next = "&rsaquo;";
            }
            else
            {
                _prev = "glyphicon glyphicon-chevron-left";
                _next = "glyphicon glyphicon-chevron-right";
            }
        }
    }
}
