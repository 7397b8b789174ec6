using System.ComponentModel;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Renderers;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A text area outside a form group.
    /// </summary>
    public class BootstrapTextArea<TModel> : IHtmlString
    {
        protected HtmlHelper<TModel> html;
        internal BootstrapTextAreaModel _model = new BootstrapTextAreaModel();

        /// <summary>
        /// The value stays null, so MVC takes it from ModelState or the model.
        /// </summary>
        public BootstrapTextArea(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata)
        {
            this.html = html;
            _model.htmlFieldName = htmlFieldName;
            _model.metadata = metadata;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            return Renderer<TModel>.RenderTextArea(html, _model);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return ToHtmlString();
        }
    }
}
