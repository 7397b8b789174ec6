/*
 * Renders an anchor to an already built URL, with optional icons before and after the text. The
 * link text and URL come from the constructor, and the icons are set only through the internal
 * setters. ToHtmlString passes the model to the renderer, whose overload here takes no helper.
 */
using System.ComponentModel;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Renderers;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A plain link to a ready URL.
    /// </summary>
    public class BootstrapLink<TModel> : IHtmlString
    {
        protected HtmlHelper<TModel> html;
        internal BootstrapLinkModel _model = new BootstrapLinkModel();

        public BootstrapLink(HtmlHelper<TModel> html, string linkText, string url)
        {
            this.html = html;
            _model.linkText = linkText;
            _model.url = url;
        }

        /// <summary>
        /// Set the icon without returning the link, for the version extensions.
        /// </summary>
        internal void SetPrependIcon(Icon icon)
        {
            _model.iconPrepend = icon;
        }

        internal void SetAppendIcon(Icon icon)
        {
            _model.iconAppend = icon;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            return Renderer.RenderLink(_model);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return ToHtmlString();
        }
    }
}
