/*
 * Renders a Bootstrap button group as a disposable block. The constructor writes the opening div
 * straight to the view's writer, with btn-group plus the justified or vertical classes taken from
 * the element. The factory methods create buttons and dropdowns for the group's content, and
 * Dispose writes the matching closing div. Because the start tag is written during construction,
 * element settings changed afterwards do not reach the markup.
 */
using System.ComponentModel;
using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    public class ButtonGroupBuilder<TModel> : BuilderBase<TModel, ButtonGroup>
    {
        internal ButtonGroupBuilder(HtmlHelper<TModel> htmlHelper, ButtonGroup buttonGroup)
            : base(htmlHelper, buttonGroup, false)
        {
            var div = new TagBuilder("div");

            div.AddCssClass("btn-group");
            div.MergeHtmlAttributes(buttonGroup.htmlAttributes);

            if (element._justified)
            {
                div.AddCssClass("btn-group-justified");
            }
            if (element._vertical)
            {
                div.AddCssClass("btn-group-vertical");
            }

            textWriter.Write(div.ToString(TagRenderMode.StartTag));
        }

        public BootstrapActionLinkButton ActionLinkButton(string linkText, ActionResult result)
        {
            return new BootstrapActionLinkButton(htmlHelper, linkText, result);
        }

        public BootstrapActionLinkButton ActionLinkButton(string linkText, string actionName)
        {
            return new BootstrapActionLinkButton(htmlHelper, linkText, actionName);
        }

        public BootstrapActionLinkButton ActionLinkButton(string linkText, string actionName, string controllerName)
        {
            return new BootstrapActionLinkButton(htmlHelper, linkText, actionName, controllerName);
        }

        public BootstrapButton<TModel> Button()
        {
            return new BootstrapButton<TModel>(htmlHelper, "button");
        }

        /// <summary>
        /// With Bootstrap version 2 the dropdown is built with no wrapper tag or attributes. With
        /// other versions it is wrapped in its own div carrying btn-group, which nests it inside
        /// this group.
        /// </summary>
        public DropDownBuilder<TModel> BeginDropDown(DropDown dropDown)
        {
            if (VersionSpecific.Version == 2)
            {
                return new DropDownBuilder<TModel>(htmlHelper, dropDown, null, null, isInButtonGroup: true);
            }

            return new DropDownBuilder<TModel>(htmlHelper, dropDown, "div", new {Class = "btn-group"}.ToDictionary(), isInButtonGroup: true);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Dispose()
        {
            // The closing tag is written before base.Dispose runs, and it closes the div opened in
            // the constructor.
            textWriter.Write("</div>");
            base.Dispose();
        }
    }
}
