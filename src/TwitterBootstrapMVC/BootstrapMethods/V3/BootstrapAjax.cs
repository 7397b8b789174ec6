/*
 * Builds Ajax-enabled Bootstrap 3 forms. The helper sets the shared version to 3 and attaches the
 * caller's AjaxOptions to the form before FormBuilder renders it.
 */
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrap3;

namespace TwitterBootstrapMVC.BootstrapMethods.V3
{
    public class BootstrapAjax<TModel> : BootstrapBaseAjax<TModel, FormType>
    {
        internal BootstrapAjax(AjaxHelper<TModel> ajax)
            : base(ajax)
        {
            VersionSpecific.Version = 3;
        }

        /// <summary>
        /// Renders a controllable "form" tag with additional settings.
        /// </summary>
        public FormBuilder<TModel> Begin(Form form, AjaxOptions ajaxOptions)
        {
            // The options are stored on the form itself, so FormBuilder reads them from the form
            // rather than taking them as a separate argument.
            form._ajaxOptions = ajaxOptions;
            return new FormBuilder<TModel>(Ajax, form, false);
        }
    }
}
