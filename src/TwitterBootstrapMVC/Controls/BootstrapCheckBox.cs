using System.Web.Mvc;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A check box outside a form group.
    /// </summary>
    public class BootstrapCheckBox<TModel> : BootstrapCheckBoxBase<TModel, BootstrapCheckBox<TModel>>
    {
        public BootstrapCheckBox(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata)
            : base(html, htmlFieldName, metadata)
        {
        }
    }
}
