using System.Collections.Generic;
using System.Web.Mvc;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A multi-select list box outside a form group.
    /// </summary>
    public class BootstrapListBox<TModel> : BootstrapListBoxBase<TModel, BootstrapListBox<TModel>>
    {
        public BootstrapListBox(HtmlHelper<TModel> html, string htmlFieldName, IEnumerable<SelectListItem> selectList, ModelMetadata metadata)
            : base(html, htmlFieldName, selectList, metadata)
        {
        }
    }
}
