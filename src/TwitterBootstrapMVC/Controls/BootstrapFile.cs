using System.Web.Mvc;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A file-upload input outside a form group.
    /// </summary>
    public class BootstrapFile<TModel> : BootstrapFileBase<TModel, BootstrapFile<TModel>>
    {
        public BootstrapFile(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata)
            : base(html, htmlFieldName, metadata)
        {
        }
    }
}
