using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapTextBoxModel
    {
        public BootstrapTextBoxModel()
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
        public object value;
        public string format;
        public string placeholder;
        /// <summary>
        /// object, since the version 2 and version 3 InputSize enums both land here.
        /// </summary>
        public object size;
        public IDictionary<string, object> htmlAttributes;
        /// <summary>
        /// Add-ons in call order; each carries the attributes of its own container.
        /// </summary>
        public List<Tuple<IHtmlString, object>> prependHtml;
        public List<Tuple<IHtmlString, object>> appendHtml;
        public TypeAhead TypeAhead;
        public BootstrapHelpText helpText;
        public bool displayValidationMessage;
        public HelpTextStyle validationMessageStyle;
    }
}
