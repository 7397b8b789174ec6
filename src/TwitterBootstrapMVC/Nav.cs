using TwitterBootstrapMVC.Infrastructure;

namespace TwitterBootstrapMVC
{
    /// <summary>
    /// Settings object of a nav list; its type classes are added by the Style extensions.
    /// </summary>
    public class Nav : HtmlElement
    {
        public Nav()
            : base("ul")
        {
            EnsureClass("nav");
        }
    }
}
