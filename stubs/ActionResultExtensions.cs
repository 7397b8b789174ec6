// Stand-in for the runtime link helpers of the outside T4MVC package, which no registry here serves.
// An ActionResult carries its route values as MVC's RedirectToRouteResult.RouteValues; links are made
// by MVC's own link generation from them.
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;

namespace System.Web.Mvc
{
    public static class ActionResultExtensions
    {
        public static RouteValueDictionary GetRouteValueDictionary(this ActionResult result)
        {
            var redirect = result as RedirectToRouteResult;
            // Only a RedirectToRouteResult gives route values in this stub, with an
            // ArgumentException for any other result, while T4MVC takes them from the action
            // results it generates.
            if (redirect == null)
                throw new ArgumentException("The ActionResult carries no route values.", "result");

            return redirect.RouteValues;
        }

        public static MvcHtmlString ActionLink(this HtmlHelper htmlHelper, string linkText, ActionResult result, IDictionary<string, object> htmlAttributes, string protocol, string hostName, string fragment)
        {
            return htmlHelper.ActionLink(linkText, null, null, protocol, hostName, fragment, new RouteValueDictionary(result.GetRouteValueDictionary()), htmlAttributes);
        }

        public static MvcHtmlString ActionLink(this HtmlHelper htmlHelper, string linkText, Task<ActionResult> taskResult, IDictionary<string, object> htmlAttributes, string protocol, string hostName, string fragment)
        {
            return htmlHelper.ActionLink(linkText, taskResult.Result, htmlAttributes, protocol, hostName, fragment);
        }

        public static MvcHtmlString ActionLink(this AjaxHelper ajaxHelper, string linkText, ActionResult result, AjaxOptions ajaxOptions, IDictionary<string, object> htmlAttributes)
        {
            return ajaxHelper.ActionLink(linkText, null, null, new RouteValueDictionary(result.GetRouteValueDictionary()), ajaxOptions, htmlAttributes);
        }

        public static MvcHtmlString ActionLink(this AjaxHelper ajaxHelper, string linkText, Task<ActionResult> taskResult, AjaxOptions ajaxOptions, IDictionary<string, object> htmlAttributes)
        {
            return ajaxHelper.ActionLink(linkText, taskResult.Result, ajaxOptions, htmlAttributes);
        }
    }
}
