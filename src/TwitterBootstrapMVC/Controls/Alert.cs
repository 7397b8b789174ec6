using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Settings object of an alert block. Like BootstrapAlert, its classes start with "alert", and
    /// under Bootstrap 3 also "alert-danger".
    /// </summary>
    public class Alert : HtmlElement
    {
        internal bool _closeable;

        public Alert()
            : base("div")
        {
            htmlAttributes.AddOrMergeCssClass("class", "alert");

            if (VersionSpecific.Version == 3)
            {
                htmlAttributes.AddOrMergeCssClass("class", "alert-danger");
            }
        }

        public Alert Closeable()
        {
            _closeable = true;
            return this;
        }

        /// <summary>
        /// Merges the class with those already present.
        /// </summary>
        internal void SetClass(string cssClass)
        {
            htmlAttributes.AddOrMergeCssClass("class", cssClass);
        }

        internal void RemoveClass(string cssClass)
        {
            htmlAttributes = htmlAttributes.RemoveCssClass("class", cssClass);
        }
    }
}
