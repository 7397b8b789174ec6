/*
 * Holds the fluent settings for a Bootstrap button group: each setter stores HTML attributes, CSS
 * classes, data attributes or the vertical flag on the element and returns the same instance so
 * calls can be chained. ButtonGroupBuilder reads these values when it writes the opening div.
 */
using System.Collections.Generic;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC
{
    public class ButtonGroup : HtmlElement
    {
        internal bool _justified;
        internal bool _vertical;

        public ButtonGroup()
            : base(null)
        {
        }

        public ButtonGroup HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            SetHtmlAttributes(htmlAttributes);
            return this;
        }

        public ButtonGroup HtmlAttributes(object htmlAttributes)
        {
            SetHtmlAttributes(htmlAttributes);
            return this;
        }

        public ButtonGroup Class(string cssClass)
        {
            EnsureClass(cssClass);
            return this;
        }

        public ButtonGroup Data(object htmlDataAttributes)
        {
            MergeHtmlDataAttributes(htmlDataAttributes);
            return this;
        }

        /// <summary>
        /// Defaults to true, so Vertical() turns the layout on and Vertical(false) clears it again.
        /// </summary>
        public ButtonGroup Vertical(bool vertical = true)
        {
            _vertical = vertical;
            return this;
        }
    }
}
