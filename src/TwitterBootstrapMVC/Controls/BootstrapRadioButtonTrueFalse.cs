using System.Web.Mvc;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A yes/no pair of radio inputs outside a form group.
    /// </summary>
    public class BootstrapRadioButtonTrueFalse<TModel> : BootstrapRadioButtonTrueFalseBase<TModel, BootstrapRadioButtonTrueFalse<TModel>>
    {
        public BootstrapRadioButtonTrueFalse(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata)
            : base(html, htmlFieldName, metadata)
        {
        }
    }
}
