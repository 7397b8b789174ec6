using System.ComponentModel;
using System.Web.Mvc;
using TwitterBootstrapMVC.Renderers;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A password input outside a form group.
    /// </summary>
    public class BootstrapPassword<TModel> : BootstrapTextBoxBase<TModel, BootstrapPassword<TModel>>
    {
        public BootstrapPassword(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata)
            : base(html, htmlFieldName, metadata)
        {
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToHtmlString()
        {
            // Rendered as a password, which never writes the value back into the page.
            return Renderer<TModel>.RenderTextBox(html, _model, true);
        }
    }
}
