/*
 * Holds the settings for one radio button as public fields: its value, checked and disabled state,
 * attributes, help text and validation-message options.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapRadioButtonModel
    {
        public BootstrapRadioButtonModel()
        {
            htmlAttributes = new Dictionary<string, object>();
            // The default validation-message style depends on VersionSpecific.Version. Version 2
            // gets Inline, and any other value gets Block.
            validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;
        }

        public string id;
        public string htmlFieldName;
        public object value;
        public bool isChecked;
        public bool isDisabled;
        public IDictionary<string, object> htmlAttributes;
        public bool displayValidationMessage;
        public HelpTextStyle validationMessageStyle;
        public ModelMetadata metadata;
        public BootstrapHelpText helpText { get; set; }
    }
}
