using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using TwitterBootstrapMVC.Controls;

namespace TwitterBootstrapMVC.BootstrapMethods
{
    /// <summary>
    /// Ajax factories shared by the version-specific entry objects; TFormType names the version's
    /// form type enum.
    /// </summary>
    public class BootstrapBaseAjax<TModel, TFormType>
    {
        internal BootstrapBaseAjax(AjaxHelper<TModel> ajax)
        {
            this.Ajax = ajax;
        }

        protected AjaxHelper<TModel> Ajax { get; }

        public BootstrapActionLink ActionLink(string linkText, ActionResult result, AjaxOptions ajaxOptions)
        {
            return new BootstrapActionLink(Ajax, linkText, result, ajaxOptions);
        }

        public BootstrapActionLink ActionLink(string linkText, Task<ActionResult> taskResult, AjaxOptions ajaxOptions)
        {
            return new BootstrapActionLink(Ajax, linkText, taskResult, ajaxOptions);
        }

        public BootstrapActionLink ActionLink(string linkText, string actionName, AjaxOptions ajaxOptions)
        {
            return new BootstrapActionLink(Ajax, linkText, actionName, ajaxOptions);
        }

        public BootstrapActionLink ActionLink(string linkText, string actionName, string controllerName, AjaxOptions ajaxOptions)
        {
            return new BootstrapActionLink(Ajax, linkText, actionName, controllerName, ajaxOptions);
        }

        public BootstrapActionLinkButton ActionLinkButton(string linkText, ActionResult result, AjaxOptions ajaxOptions)
        {
            return new BootstrapActionLinkButton(Ajax, linkText, result, ajaxOptions);
        }

        public BootstrapActionLinkButton ActionLinkButton(string linkText, Task<ActionResult> taskResult, AjaxOptions ajaxOptions)
        {
            return new BootstrapActionLinkButton(Ajax, linkText, taskResult, ajaxOptions);
        }

        public BootstrapActionLinkButton ActionLinkButton(string linkText, string actionName, AjaxOptions ajaxOptions)
        {
            return new BootstrapActionLinkButton(Ajax, linkText, actionName, ajaxOptions);
        }

        public BootstrapActionLinkButton ActionLinkButton(string linkText, string actionName, string controllerName, AjaxOptions ajaxOptions)
        {
            return new BootstrapActionLinkButton(Ajax, linkText, actionName, controllerName, ajaxOptions);
        }
    }
}
