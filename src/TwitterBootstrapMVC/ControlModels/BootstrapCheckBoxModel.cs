/*
 * Holds one check box's settings, which BootstrapCheckBoxBase fills in and passes whole to the
 * renderer when the control is written out.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapCheckBoxModel
    {
        /// <summary>
        /// The helper is taken to match the callers; nothing here reads it.
        /// </summary>
        public BootstrapCheckBoxModel(HtmlHelper html)
        {
            // Starts empty, never null, so attributes can be added without a null check.
            htmlAttributes = new Dictionary<string, object>();
            // Inline for version 2, block otherwise.
            validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;
        }

        public string id;
        public string htmlFieldName;
        public ModelMetadata metadata;
        public object value;
        /// <summary>
        /// BootstrapCheckBoxBase sets this from the model: true only when the model value is the
        /// bool true.
        /// </summary>
        public bool isChecked;
        public bool isDisabled;
        public IDictionary<string, object> htmlAttributes;
        public bool labelPositionedLeft;
        public BootstrapHelpText helpText;
        public bool displayValidationMessage;
        public HelpTextStyle validationMessageStyle;
    }
}
