/*
 * Builds grid column classes for up to four screen sizes through chained calls and turns them into
 * a class string only when rendered. The internal constructor means instances come from the
 * library's own helpers. Calling the same size twice keeps the last width.
 */
using System.Web;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.Controls.V3
{
    /// <summary>
    /// Grid column classes; sizes left unset give no class.
    /// </summary>
    public class BootstrapColClass : IHtmlString
    {
        private int? _xs;
        private int? _sm;
        private int? _md;
        private int? _lg;

        internal BootstrapColClass()
        {
        }

        public BootstrapColClass Xs(int width)
        {
            _xs = width;
            return this;
        }

        public BootstrapColClass Sm(int width)
        {
            _sm = width;
            return this;
        }

        public BootstrapColClass Md(int width)
        {
            _md = width;
            return this;
        }

        public BootstrapColClass Lg(int width)
        {
            _lg = width;
            return this;
        }

        public string ToHtmlString()
        {
            return VersionSpecific.ColClass(_xs, _sm, _md, _lg);
        }
    }
}
