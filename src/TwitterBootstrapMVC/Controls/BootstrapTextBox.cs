using System.Web.Mvc;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A text input outside a form group.
    /// </summary>
    public class BootstrapTextBox<TModel> : BootstrapTextBoxBase<TModel, BootstrapTextBox<TModel>>
    {
        public BootstrapTextBox(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata)
            : base(html, htmlFieldName, metadata)
        {
        }
    }
}
