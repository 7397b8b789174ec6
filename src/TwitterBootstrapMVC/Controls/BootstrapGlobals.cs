using System.Web.Mvc;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Page-wide defaults; the version-specific ButtonStyle and InputSize extensions write them
    /// through html.
    /// </summary>
    public class BootstrapGlobals<TModel>
    {
        internal HtmlHelper<TModel> html;

        internal BootstrapGlobals(HtmlHelper<TModel> html)
        {
            this.html = html;
        }
    }
}
