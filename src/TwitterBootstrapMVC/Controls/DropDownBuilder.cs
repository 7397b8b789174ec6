using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    public class DropDownBuilder<TModel> : BuilderBase<TModel, DropDown>
    {
        private readonly string wrapTag;

        /// <summary>
        /// Writes the optional wrapper, the toggle and the menu's start tag. In a button group the
        /// toggle is a button, otherwise a plain link (as in a submenu).
        /// </summary>
        internal DropDownBuilder(HtmlHelper<TModel> htmlHelper, DropDown dropDown, string wrapTag, IDictionary<string, object> wrapTagHtmlAttributes, bool isInButtonGroup)
            : base(htmlHelper, dropDown, true)
        {
            this.wrapTag = wrapTag;

            if (wrapTag != null)
            {
                var wrapper = new TagBuilder(wrapTag);
                wrapper.MergeHtmlAttributes(wrapTagHtmlAttributes);
                textWriter.Write(wrapper.ToString(TagRenderMode.StartTag));
            }

            if (isInButtonGroup)
            {
                textWriter.Write("<button type=\"button\" class=\"btn " + BootstrapHelper.GetClassForButtonStyle(htmlHelper, element._buttonStyle) +
                                 " dropdown-toggle\" data-toggle=\"dropdown\">" + element._text + " <span class=\"caret\"></span></button>");
            }
            else
            {
                textWriter.Write("<a tabindex=\"-1\" href=\"#\">" + element._text + "</a>");
            }

            textWriter.Write(element.StartTag);
        }

        /// <summary>
        /// A menu item: the link wrapped in an li that is marked active on the current route.
        /// </summary>
        public BootstrapActionLink ActionLink(string linkText, string actionName, string controllerName)
        {
            return new BootstrapActionLink(htmlHelper, linkText, actionName, controllerName).WrapInto("li").WrapTagControllerAndActionAware(true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Dispose()
        {
            base.Dispose();
            if (wrapTag != null) textWriter.Write("</" + wrapTag + ">");
        }
    }
}
