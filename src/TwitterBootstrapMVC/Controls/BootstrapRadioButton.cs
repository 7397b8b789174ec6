using System.Web.Mvc;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A single radio input outside a form group.
    /// </summary>
    public class BootstrapRadioButton<TModel> : BootstrapRadioButtonBase<TModel, BootstrapRadioButton<TModel>>
    {
        public BootstrapRadioButton(HtmlHelper<TModel> html, string htmlFieldName, object value, ModelMetadata metadata)
            : base(html, htmlFieldName, value, metadata)
        {
        }
    }
}
