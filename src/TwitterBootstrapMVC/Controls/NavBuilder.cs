using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure;

namespace TwitterBootstrapMVC.Controls
{
    public class NavBuilder<TModel> : BuilderBase<TModel, Nav>
    {
        internal NavBuilder(HtmlHelper<TModel> htmlHelper, Nav nav)
            : base(htmlHelper, nav, false) { }

        /// <summary>
        /// A nav item: the link wrapped in an li that is marked active on the current route.
        /// </summary>
        public BootstrapActionLink ActionLink(string linkText, string actionName, string controllerName)
        {
            return new BootstrapActionLink(htmlHelper, linkText, actionName, controllerName).WrapInto("li").WrapTagControllerAndActionAware(true);
        }
    }
}
