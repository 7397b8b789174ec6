/*
 * Plain public fields describing a display-template request: field name, template name,
 * expression, metadata and extra view data.
 */
using System.Web.Mvc;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapDisplayModel
    {
        public string htmlFieldName;
        public string templateName;
        public string expression;
        public ModelMetadata metadata;
        public object additionalViewData;
    }
}
