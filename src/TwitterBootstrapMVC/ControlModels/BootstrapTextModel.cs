/*
 * Plain data for rendering static text with its field name, metadata and help text. The
 * constructor starts htmlAttributes as an empty collection, so callers can add to it directly.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using TwitterBootstrapMVC.Controls;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapTextModel
    {
        public BootstrapTextModel()
        {
            htmlAttributes = new Dictionary<string, object>();
        }

        public string Text { get; set; }
        public string htmlFieldName { get; set; }
        public IDictionary<string, object> htmlAttributes { get; set; }
        public BootstrapHelpText helpText { get; set; }
        public ModelMetadata metadata { get; set; }
    }
}
