/*
 * Gives Razor views their Bootstrap 3 entry points. Extension methods on HtmlHelper and AjaxHelper
 * check the shared license state, then build version-3 helper objects that create form, form-group
 * and column-class builders. The configuration step must run first: an unset state means it never
 * ran, and a false state throws the stored license error. Each constructor sets
 * VersionSpecific.Version to 3, and later rendering reads that shared value.
 */
using System;
using System.Web.Mvc;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Controls.V3;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.BootstrapMethods.V3
{
    public class Bootstrap<TModel> : BootstrapBase<TModel>
    {
        internal Bootstrap(HtmlHelper<TModel> html)
            : base(html)
        {
            // An unset state is treated the same as an invalid one here, so it produces the
            // license error rather than the configuration hint.
            if (!Bootstrap.LicenseIsValid.HasValue || !Bootstrap.LicenseIsValid.Value)
                throw new Exception(Bootstrap.LicenseErrorMessage);

            // The version is set at the type level, so the helper constructed most recently
            // decides which Bootstrap version is in effect.
            VersionSpecific.Version = 3;
        }

        public BootstrapControlGroupBase<TModel> FormGroup()
        {
            return new BootstrapControlGroupBase<TModel>(this.Html);
        }

        public FormBuilder<TModel> Begin(Form form)
        {
            return new FormBuilder<TModel>(this.Html, form, false);
        }

        public BootstrapColClass ColClass()
        {
            return new BootstrapColClass();
        }
    }
}


namespace TwitterBootstrap3
{
    public static class BootstrapHtmlExtension
    {
        public static TwitterBootstrapMVC.BootstrapMethods.V3.Bootstrap<TModel> Bootstrap<TModel>(this HtmlHelper<TModel> helper)
        {
            // The unset case is checked separately so that a missing configuration call produces
            // its own setup message before the validity check runs.
            if (!TwitterBootstrapMVC.Bootstrap.LicenseIsValid.HasValue)
                throw new Exception("You must run 'Bootstrap.Configure();' on the application start. (Ex: in Global.asax)");
            
            if (!TwitterBootstrapMVC.Bootstrap.LicenseIsValid.Value)
                throw new Exception(TwitterBootstrapMVC.Bootstrap.LicenseErrorMessage);

            return new TwitterBootstrapMVC.BootstrapMethods.V3.Bootstrap<TModel>(helper);
        }

        public static TwitterBootstrapMVC.BootstrapMethods.V3.BootstrapAjax<TModel> Bootstrap<TModel>(this AjaxHelper<TModel> helper)
        {
            if (!TwitterBootstrapMVC.Bootstrap.LicenseIsValid.HasValue)
                throw new Exception("You must run 'Bootstrap.Configure();' on the application start. (Ex: in Global.asax)");

            if (!TwitterBootstrapMVC.Bootstrap.LicenseIsValid.Value)
                throw new Exception(TwitterBootstrapMVC.Bootstrap.LicenseErrorMessage);
            
            return new TwitterBootstrapMVC.BootstrapMethods.V3.BootstrapAjax<TModel>(helper);
        }
    }
}
