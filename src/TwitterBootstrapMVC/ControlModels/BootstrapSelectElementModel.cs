using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.ControlModels
{
    /// <summary>
    /// Shared by drop-down lists and list boxes.
    /// </summary>
    public class BootstrapSelectElementModel
    {
        public BootstrapSelectElementModel()
        {
            htmlAttributes = new Dictionary<string, object>();
            prependHtml = new List<Tuple<IHtmlString, object>>();
            appendHtml = new List<Tuple<IHtmlString, object>>();
            // Inline for version 2, block otherwise.
            validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;
        }

        public string id;
        public string htmlFieldName;
        public ModelMetadata metadata;
        public IEnumerable<SelectListItem> selectList;
        public string optionLabel;
        public object selectedValue;
        public IDictionary<string, object> htmlAttributes;
        public List<Tuple<IHtmlString, object>> prependHtml;
        public List<Tuple<IHtmlString, object>> appendHtml;
        public BootstrapHelpText helpText;
        public object size;
        /// <summary>
        /// Enum members whose items are left out, matched by name against the item values.
        /// </summary>
        public Enum[] ExcludeMembers;
        public bool displayValidationMessage;
        public HelpTextStyle validationMessageStyle;
    }
}
