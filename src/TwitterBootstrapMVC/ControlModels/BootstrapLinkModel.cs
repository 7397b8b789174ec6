/*
 * Holds settings for a link to a fixed URL rather than a route: the text, the id, optional prepend
 * and append icons, a disabled flag, and an optional wrapping tag with its own attributes.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapLinkModel
    {
        /// <summary>
        /// Both attribute sets start empty, never null.
        /// </summary>
        public BootstrapLinkModel()
        {
            htmlAttributes = new Dictionary<string, object>();
            wrapTagHtmlAttrs = new Dictionary<string, object>();
        }

        public string linkText { get; set; }
        public string id { get; set; }
        public string url { get; set; }
        public IDictionary<string, object> htmlAttributes { get; set; }
        public bool disabled { get; set; }
        public Icon iconPrepend { get; set; }
        public Icon iconAppend { get; set; }
        public string wrapTag { get; set; }
        public IDictionary<string, object> wrapTagHtmlAttrs { get; set; }
        public string htmlFieldName { get; set; }
        public ModelMetadata metadata { get; set; }
    }
}
