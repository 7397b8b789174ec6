/*
 * Carries public fields for a control group made from already rendered controls. It holds label
 * text, label metadata kept apart from the field's own metadata, and flags for the label and the
 * validation message.
 */
using System.Web;
using System.Web.Mvc;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapControlGroupCustomModel
    {
        public IHtmlString[] controls;
        public string labelString;
        public string htmlFieldName;
        public ModelMetadata metadata;
        public bool withoutSpaces;
        public bool displayValidationMessage;
        public string validationMessageHtmlFieldName;
        public HelpTextStyle validationMessageStyle;
        public bool displayLabel;
        public ModelMetadata labelMetadata;
    }
}
