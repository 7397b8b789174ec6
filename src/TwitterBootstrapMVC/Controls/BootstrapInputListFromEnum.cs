using System;
using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A check-box or radio list with one input per enum member, outside a form group.
    /// </summary>
    public class BootstrapInputListFromEnum<TModel> : BootstrapInputListFromEnumBase<TModel, BootstrapInputListFromEnum<TModel>>
    {
        public BootstrapInputListFromEnum(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, BootstrapInputType inputType, Type enumType)
            : base(html, htmlFieldName, metadata, inputType, enumType)
        {
        }
    }
}
