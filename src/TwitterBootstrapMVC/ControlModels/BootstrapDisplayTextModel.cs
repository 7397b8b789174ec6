/*
 * Plain data for rendering display text, with its field name, metadata and help text. The
 * constructor starts htmlAttributes as an empty collection, so callers can add to it directly.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using TwitterBootstrapMVC.Controls;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapDisplayTextModel
    {
        public BootstrapDisplayTextModel()
        {
            htmlAttributes = new Dictionary<string, object>();
        }

        public string htmlFieldName;
        public string text;
        public IDictionary<string, object> htmlAttributes;
        public BootstrapHelpText helpText;
        public ModelMetadata metadata;
    }
}
