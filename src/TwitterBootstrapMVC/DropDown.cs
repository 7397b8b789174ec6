using TwitterBootstrapMVC.Infrastructure;

namespace TwitterBootstrapMVC
{
    /// <summary>
    /// Settings object of a dropdown menu: the text is the toggle's caption, written by the
    /// dropdown builder before the menu list.
    /// </summary>
    public class DropDown : HtmlElement
    {
        internal string _text;
        internal object _buttonStyle;

        public DropDown(string text)
            : base("ul")
        {
            _text = text;
            EnsureClass("dropdown-menu");
        }
    }
}
