using System.ComponentModel;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Renderers;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A button element; type is the element's type attribute.
    /// </summary>
    public class BootstrapButton<TModel> : IHtmlString
    {
        protected HtmlHelper<TModel> html;
        internal BootstrapButtonModel _model = new BootstrapButtonModel();

        public BootstrapButton(HtmlHelper<TModel> html, string type)
        {
            this.html = html;
            _model.type = type;
        }

        /// <summary>
        /// Set the icon without returning the button, for the version extensions.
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
            return Renderer<TModel>.RenderButton(html, _model);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return ToHtmlString();
        }
    }
}
