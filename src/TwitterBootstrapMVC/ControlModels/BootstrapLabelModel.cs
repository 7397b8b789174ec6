using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapLabelModel
    {
        /// <summary>
        /// Attributes start empty, never null, and a required field shows its star unless told not to.
        /// </summary>
        public BootstrapLabelModel()
        {
            htmlAttributes = new Dictionary<string, object>();
            showRequiredStar = true;
        }

        public string htmlFieldName { get; set; }
        public ModelMetadata metadata { get; set; }
        /// <summary>
        /// Null means the text comes from the metadata; an empty string stays empty.
        /// </summary>
        public string labelText { get; set; }
        public IDictionary<string, object> htmlAttributes { get; set; }
        public int? widthXs { get; set; }
        public int? widthSm { get; set; }
        public int? widthMd { get; set; }
        public int? widthLg { get; set; }
        public bool showRequiredStar { get; set; }
        /// <summary>
        /// Radio or CheckBox renders innerInputModel inside the label.
        /// </summary>
        public BootstrapInputType innerInputType { get; set; }
        public object innerInputModel { get; set; }
        public string innerValidationMessage { get; set; }
        /// <summary>
        /// The item's position in an input list, for the label's for attribute.
        /// </summary>
        public int index { get; set; }
        /// <summary>
        /// An input list item's rendered input, placed inside the label.
        /// </summary>
        public IHtmlString innerInput { get; set; }
        /// <summary>
        /// Puts the inner input after the text instead of before it.
        /// </summary>
        public bool positionedLeft { get; set; }
    }
}
