/*
 * Holds the settings for a pair of true/false radio buttons bound to one field. The constructor
 * gives the values true and false with the labels Yes and No. It creates an attribute dictionary
 * for each input, each label and the shared container, so builders can merge into them. The
 * validation style comes from the global version. helpText stays null and displayValidationMessage
 * false until a builder sets them.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapRadioButtonTrueFalseModel
    {
        public BootstrapRadioButtonTrueFalseModel()
        {
            // The inputs submit true/false and are labelled Yes/No unless set otherwise.
            inputTrueValue = true;
            inputFalseValue = false;
            labelTrueText = "Yes";
            labelFalseText = "No";
            htmlAttributesInputTrue = new Dictionary<string, object>();
            htmlAttributesInputFalse = new Dictionary<string, object>();
            htmlAttributesLabelTrue = new Dictionary<string, object>();
            htmlAttributesLabelFalse = new Dictionary<string, object>();
            htmlAttributesInputsContainer = new Dictionary<string, object>();
            // Inline for version 2, block otherwise.
            validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;
        }

        public string htmlFieldName;
        public ModelMetadata metadata;
        /// <summary>
        /// Typed as object so a caller can submit values other than the booleans, for instance
        /// strings.
        /// </summary>
        public object inputTrueValue;
        public object inputFalseValue;
        public IDictionary<string, object> htmlAttributesInputTrue;
        public IDictionary<string, object> htmlAttributesInputFalse;
        public IDictionary<string, object> htmlAttributesLabelTrue;
        public IDictionary<string, object> htmlAttributesLabelFalse;
        public IDictionary<string, object> htmlAttributesInputsContainer;
        public string labelTrueText;
        public string labelFalseText;
        public BootstrapHelpText helpText;
        public bool displayValidationMessage;
        public HelpTextStyle validationMessageStyle;
    }
}
