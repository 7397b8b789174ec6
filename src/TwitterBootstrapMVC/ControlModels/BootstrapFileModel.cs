/*
 * Holds one file input's settings; only the constructor sets defaults, and every other field is
 * left for the caller to fill.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapFileModel
    {
        public BootstrapFileModel()
        {
            // Starts empty, never null, so attributes can be added without a null check.
            htmlAttributes = new Dictionary<string, object>();
            // Inline for version 2, block otherwise.
            validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;
        }

        public string id;
        public string htmlFieldName;
        public ModelMetadata metadata;
        public IDictionary<string, object> htmlAttributes;
        public BootstrapHelpText helpText;
        public bool displayValidationMessage;
        public HelpTextStyle validationMessageStyle;
    }
}
