/*
 * Holds the settings for one action link as plain settable properties: the link target parts
 * (route, action, controller, protocol, host, fragment, route values), Ajax options, icons, an
 * optional wrapping tag with its own attributes, and the field name and metadata it may be tied
 * to. The code that renders the link reads these values.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Routing;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapActionLinkModel
    {
        /// <summary>
        /// The three collections start empty, never null, so callers can add attributes or route
        /// values directly.
        /// </summary>
        public BootstrapActionLinkModel()
        {
            htmlAttributes = new Dictionary<string, object>();
            wrapTagHtmlAttrs = new Dictionary<string, object>();
            routeValues = new RouteValueDictionary();
        }

        /// <summary>
        /// Both an ActionResult and a Task of one can be stored, and the model itself does not
        /// check which one is set.
        /// </summary>
        public ActionResult result { get; set; }
        public Task<ActionResult> taskResult { get; set; }
        public AjaxOptions ajaxOptions { get; set; }
        public string linkText { get; set; }
        public string id { get; set; }
        public string routeName { get; set; }
        public string actionName { get; set; }
        public string controllerName { get; set; }
        public string protocol { get; set; }
        public string hostName { get; set; }
        public string fragment { get; set; }
        public IDictionary<string, object> htmlAttributes { get; set; }
        public bool disabled { get; set; }
        public bool isDropDownToggle { get; set; }
        public RouteValueDictionary routeValues { get; set; }
        public Icon iconPrepend { get; set; }
        public Icon iconAppend { get; set; }
        public string wrapTag { get; set; }
        public bool wrapTagControllerAware { get; set; }
        public bool wrapTagControllerAndActionAware { get; set; }
        public IDictionary<string, object> wrapTagHtmlAttrs { get; set; }
        public string title { get; set; }
        public ActionTypePassed actionTypePassed { get; set; }
        public string htmlFieldName { get; set; }
        public ModelMetadata metadata { get; set; }
    }
}
