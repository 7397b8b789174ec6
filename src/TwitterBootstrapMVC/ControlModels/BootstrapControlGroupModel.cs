/*
 * Holds layout settings for a form control group: the form type, label and input column widths at
 * four breakpoints, and attribute sets for the group and for its controls.
 */
using System.Collections.Generic;
using System.Web.Mvc;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapControlGroupModel
    {
        public BootstrapControlGroupModel()
        {
            htmlAttributes = new Dictionary<string, object>();
            controlsHtmlAttributes = new Dictionary<string, object>();
        }

        public object formType { get; set; }
        /// <summary>
        /// The widths are nullable, so null means no width was given, which is distinct from zero.
        /// </summary>
        public int? labelXs { get; set; }
        public int? labelSm { get; set; }
        public int? labelMd { get; set; }
        public int? labelLg { get; set; }
        public int? inputXs { get; set; }
        public int? inputSm { get; set; }
        public int? inputMd { get; set; }
        public int? inputLg { get; set; }
        public IDictionary<string, object> htmlAttributes { get; set; }
        public IDictionary<string, object> controlsHtmlAttributes { get; set; }
    }
}
