/*
 * Holds the settings for a text area as public fields: the value, the rows and columns, a
 * placeholder, attributes, help text and validation-message options.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapTextAreaModel
    {
        public BootstrapTextAreaModel()
        {
            htmlAttributes = new Dictionary<string, object>();
            // Version 2 in VersionSpecific gives Inline validation messages, and any other version
            // gives Block.
            validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;
        }

        public string id;
        public string htmlFieldName;
        public string value;
        public int rows;
        public int columns;
        public IDictionary<string, object> htmlAttributes;
        public bool displayValidationMessage;
        public BootstrapHelpText helpText;
        public HelpTextStyle validationMessageStyle;
        public ModelMetadata metadata;
        public string placeholder;
    }
}
