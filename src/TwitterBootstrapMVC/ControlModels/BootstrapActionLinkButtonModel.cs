/*
 * Holds the settings for a button rendered as an action link, as plain settable properties with no
 * logic of their own. Button settings come from the BootstrapButtonModel base, and the link
 * target, Ajax options and field binding are added here.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Routing;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapActionLinkButtonModel : BootstrapButtonModel
    {
        /// <summary>
        /// Starts routeValues and the inherited htmlAttributes as empty collections, so callers can
        /// add entries without checking for null.
        /// </summary>
        public BootstrapActionLinkButtonModel()
        {
            routeValues = new RouteValueDictionary();
            htmlAttributes = new Dictionary<string, object>();
        }

        public ActionResult result { get; set; }
        public Task<ActionResult> taskResult { get; set; }
        public string routeName { get; set; }
        public string actionName { get; set; }
        public string controllerName { get; set; }
        public string protocol { get; set; }
        public string hostName { get; set; }
        public string fragment { get; set; }
        public string title { get; set; }
        public AjaxOptions ajaxOptions { get; set; }
        public RouteValueDictionary routeValues { get; set; }
        public ActionTypePassed actionTypePassed { get; set; }
        public bool isTextHtml { get; set; }
        public string htmlFieldName { get; set; }
        public ModelMetadata metadata { get; set; }
    }
}
