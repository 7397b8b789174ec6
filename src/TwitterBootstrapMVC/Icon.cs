using System.Web;

namespace TwitterBootstrapMVC
{
    /// <summary>
    /// An icon element: &lt;i class="…"&gt;&lt;/i&gt;, from a CSS class or a Bootstrap 2 glyph.
    /// </summary>
    public class Icon : IHtmlString
    {
        private readonly string cssClass;

        public Icon(string cssClass)
        {
            this.cssClass = cssClass;
        }

        public Icon(Icons icon)
            : this(icon, false)
        {
        }

        /// <summary>isWhite adds Bootstrap 2's icon-white, for dark backgrounds.</summary>
        public Icon(Icons icon, bool isWhite)
            : this(TypeExtensions.TypeExtensions.GetEnumDescription(icon) + (isWhite ? " icon-white" : ""))
        {
        }

        public string ToHtmlString()
        {
            return "<i class=\"" + HttpUtility.HtmlAttributeEncode(cssClass) + "\"></i>";
        }

        public override string ToString()
        {
            return ToHtmlString();
        }
    }
}
