using System.Web;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Help text under or beside an input. The text is written as HTML, since it may carry MVC's
    /// validation message span.
    /// </summary>
    public class BootstrapHelpText : IHtmlString
    {
        private readonly string text;
        private readonly HelpTextStyle style;

        public BootstrapHelpText(string text, HelpTextStyle style)
        {
            this.text = text;
            this.style = style;
        }

        public string ToHtmlString()
        {
            if (string.IsNullOrEmpty(text)) return "";
            return style == HelpTextStyle.Inline
                ? "<span class=\"help-inline\">" + text + "</span>"
                : "<p class=\"help-block\">" + text + "</p>";
        }

        public override string ToString()
        {
            return ToHtmlString();
        }
    }
}
