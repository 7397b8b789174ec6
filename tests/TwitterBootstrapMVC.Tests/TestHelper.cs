using System.IO;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;

namespace TwitterBootstrapMVC.Tests
{
    /// <summary>
    /// Builds the real MVC objects a view has: an HttpContext, route data for a controller and action,
    /// the application's route table and helpers writing to a StringWriter.
    /// </summary>
    public static class TestHelper
    {
        public class HomeController : Controller
        {
        }

        private class ViewDataContainer : IViewDataContainer
        {
            public ViewDataDictionary ViewData { get; set; }
        }

        static TestHelper()
        {
            lock (RouteTable.Routes)
            {
                if (RouteTable.Routes.Count == 0)
                    RouteTable.Routes.MapRoute("Default", "{controller}/{action}/{id}", new { controller = "Home", action = "Index", id = UrlParameter.Optional });
            }
        }

        public static ViewContext ViewContext<TModel>(TModel model, TextWriter writer, string controller = "Home", string action = "Index")
        {
            var httpContext = new HttpContextWrapper(new HttpContext(new HttpRequest("", "http://localhost/", ""), new HttpResponse(writer)));
            var routeData = new RouteData();
            routeData.Values["controller"] = controller;
            routeData.Values["action"] = action;
            var controllerContext = new ControllerContext(httpContext, routeData, new HomeController());
            return new ViewContext(controllerContext, new WebFormView(controllerContext, "~/View.aspx"), new ViewDataDictionary<TModel>(model), new TempDataDictionary(), writer);
        }

        /// <summary>
        /// modelState is the view's state (posted values, errors) as the controller left it, so the
        /// helper's copy of the view data holds it too.
        /// </summary>
        public static HtmlHelper<TModel> Html<TModel>(TModel model, TextWriter writer = null, string controller = "Home", string action = "Index", ModelStateDictionary modelState = null)
        {
            var viewContext = ViewContext(model, writer ?? new StringWriter(), controller, action);
            if (modelState != null)
                viewContext.ViewData.ModelState.Merge(modelState);
            return new HtmlHelper<TModel>(viewContext, new ViewDataContainer { ViewData = viewContext.ViewData }, RouteTable.Routes);
        }

        public static AjaxHelper<TModel> Ajax<TModel>(TModel model, TextWriter writer = null, string controller = "Home", string action = "Index")
        {
            var viewContext = ViewContext(model, writer ?? new StringWriter(), controller, action);
            return new AjaxHelper<TModel>(viewContext, new ViewDataContainer { ViewData = viewContext.ViewData }, RouteTable.Routes);
        }
    }
}
