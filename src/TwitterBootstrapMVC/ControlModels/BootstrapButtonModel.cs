using System.Collections.Generic;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapButtonModel
    {
        /// <summary>
        /// HTML attributes start empty, never null.
        /// </summary>
        public BootstrapButtonModel()
        {
            htmlAttributes = new Dictionary<string, object>();
        }

        public string text { get; set; }
        public ButtonSize size { get; set; }
        /// <summary>
        /// object, since the version 2 and version 3 ButtonStyle enums both land here.
        /// </summary>
        public object style { get; set; }
        public string id { get; set; }
        public string name { get; set; }
        public string value { get; set; }
        public IDictionary<string, object> htmlAttributes { get; set; }
        public bool buttonBlock { get; set; }
        public bool disabled { get; set; }
        public bool isDropDownToggle { get; set; }
        public string loadingText { get; set; }
        public Icon iconPrepend { get; set; }
        public Icon iconAppend { get; set; }
        /// <summary>
        /// The button element's type attribute, for example "button" or "submit".
        /// </summary>
        public string type { get; set; }
    }
}
