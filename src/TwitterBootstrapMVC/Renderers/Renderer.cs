/*
 * Builds HTML strings for Bootstrap-styled links, link buttons, checkboxes, display and editor
 * output, and validation summaries from control models. The link methods collect the model's
 * attributes into a dictionary and let MVC's Html or Ajax ActionLink build the anchor around a
 * placeholder text. They then swap that placeholder for the icons and text, so markup in them
 * survives the encoding ActionLink applies to its text. RenderActionLink can also wrap the anchor
 * in a tag and mark the wrapper active by comparing the target's area, controller and action with
 * the current route. Several methods write back into the model they are given (wrapTagHtmlAttrs,
 * htmlAttributes, linkText, isChecked), so rendering changes the model.
 */
using System.Web;
using TwitterBootstrapMVC.ControlModels;
using System.Collections.Generic;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using System.Web.Routing;
using Microsoft.CSharp.RuntimeBinder;
using TwitterBootstrapMVC.TypeExtensions;
using System.Linq;
using System;
using System.Web.Mvc.Ajax;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.Renderers
{
    internal static class Renderer
    {
        public static string RenderActionLink(HtmlHelper html, AjaxHelper ajax, BootstrapActionLinkModel model)
        {
            // Every attribute change below goes into this dictionary, which is then handed to
            // ActionLink as the anchor's attributes.
            var formattedHtmlAttributes = model.htmlAttributes.FormatHtmlAttributes();
            // AddIfNotExist, unlike AddOrReplace for title, leaves an id already present in
            // htmlAttributes in place.
            if(!string.IsNullOrEmpty(model.id))
                formattedHtmlAttributes.AddIfNotExist("id", model.id);

            // The class and data-toggle pair lets Bootstrap's dropdown script open the menu that
            // follows the anchor.
            if (model.isDropDownToggle)
            {
                formattedHtmlAttributes.AddOrMergeCssClass("class", "dropdown-toggle");
                formattedHtmlAttributes.AddIfNotExist("data-toggle", "dropdown");
            }

            if (model.disabled)
                formattedHtmlAttributes.AddOrMergeCssClass("class", "disabled");

            if(!string.IsNullOrEmpty(model.title))
                formattedHtmlAttributes.AddOrReplace("title", model.title);

            string resultingLink = String.Empty;
            string prependedIcon = String.Empty, appendedIcon = String.Empty;
            // ActionLink HTML-encodes its link text, so the real text and icon markup are inserted
            // in place of this placeholder after the anchor is built. Example: with iconPrepend
            // "<i class=\"x\"></i>" and text "Home", the anchor's content becomes "<i
            // class=\"x\"></i> Home".
            const string linktext = "[[$LinkTextToReplace$]]";
            // A prepended icon gets a trailing space and an appended one a leading space; with
            // neither icon both strings stay empty and only the text replaces the placeholder.
            if (model.iconPrepend != null || model.iconAppend != null)
            {
                if(model.iconPrepend != null)
                    prependedIcon = model.iconPrepend.ToHtmlString() + " ";
                if (model.iconAppend != null)
                    appendedIcon = " " + model.iconAppend.ToHtmlString();
            }

            // The target's area, controller and action; they only feed the active-class check when
            // a wrap tag is used.
            string areaPassed = "", controllerPassed = "", actionPassed = "";
                                    
            switch (model.actionTypePassed)
            {
                #region Html

                case ActionTypePassed.HtmlRegular:
                    // The area comes from the "area" route value first, then from the current
                    // route's DataTokens, else empty. The controller falls back to the current
                    // route's controller, since ActionLink links to the current controller when
                    // none is given.
                    areaPassed = model.routeValues != null && model.routeValues.ContainsKey("area") ? model.routeValues["area"].ToString() : html.ViewContext.RouteData.DataTokens.ContainsKey("area") ? html.ViewContext.RouteData.DataTokens["area"].ToString() : String.Empty;
                    controllerPassed = string.IsNullOrEmpty(model.controllerName) ? html.ViewContext.RouteData.GetRequiredString("controller") : model.controllerName;
                    actionPassed = model.actionName;

                    // model.controllerName is passed unchanged here, even when empty; the fallback
                    // above is used only for the comparison.
                    resultingLink = html.ActionLink(linktext, model.actionName, model.controllerName, model.protocol, model.hostName, model.fragment, model.routeValues, formattedHtmlAttributes).ToHtmlString();
                    break;

                case ActionTypePassed.HtmlActionResult:
                    // For a result object, area, controller and action are read from its route
                    // value dictionary rather than from the model's name fields.
                    areaPassed = model.result.GetRouteValueDictionary().ContainsKey("area") ? model.result.GetRouteValueDictionary()["area"].ToString() : String.Empty;
                    controllerPassed = model.result.GetRouteValueDictionary()["controller"].ToString();
                    actionPassed = model.result.GetRouteValueDictionary()["action"].ToString();

                    resultingLink = html.ActionLink(linktext, model.result, formattedHtmlAttributes, model.protocol, model.hostName, model.fragment).ToHtmlString();
                    break;

                case ActionTypePassed.HtmlTaskResult:
                    areaPassed = model.taskResult.Result.GetRouteValueDictionary().ContainsKey("area") ? model.taskResult.Result.GetRouteValueDictionary()["area"].ToString() : String.Empty;
                    controllerPassed = model.taskResult.Result.GetRouteValueDictionary()["controller"].ToString();
                    actionPassed = model.taskResult.Result.GetRouteValueDictionary()["action"].ToString();

                    resultingLink = html.ActionLink(linktext, model.taskResult, formattedHtmlAttributes, model.protocol, model.hostName, model.fragment).ToHtmlString();
                    break;

                #endregion

                #region Ajax

                // The Ajax cases mirror the Html ones but read route data through the ajax helper
                // and add model.ajaxOptions to the link.
                case ActionTypePassed.AjaxRegular:
                    areaPassed = model.routeValues != null && model.routeValues.ContainsKey("area") ? model.routeValues["area"].ToString() : ajax.ViewContext.RouteData.DataTokens.ContainsKey("area") ? ajax.ViewContext.RouteData.DataTokens["area"].ToString() : String.Empty;
                    controllerPassed = string.IsNullOrEmpty(model.controllerName) ? ajax.ViewContext.RouteData.GetRequiredString("controller") : model.controllerName;
                    actionPassed = model.actionName;

                    resultingLink = ajax.ActionLink(linktext, model.actionName, model.controllerName, model.protocol, model.hostName, model.fragment, model.routeValues, model.ajaxOptions, formattedHtmlAttributes).ToHtmlString();
                    break;

                case ActionTypePassed.AjaxActionResult:
                    areaPassed = model.result.GetRouteValueDictionary().ContainsKey("area") ? model.result.GetRouteValueDictionary()["area"].ToString() : String.Empty;
                    controllerPassed = model.result.GetRouteValueDictionary()["controller"].ToString();
                    actionPassed = model.result.GetRouteValueDictionary()["action"].ToString();

                    // This overload takes no protocol, host name or fragment, so those model
                    // fields are ignored for Ajax result links.
                    resultingLink = ajax.ActionLink(linktext, model.result, model.ajaxOptions, formattedHtmlAttributes).ToHtmlString();
                    break;

                case ActionTypePassed.AjaxTaskResult:
                    areaPassed = model.taskResult.Result.GetRouteValueDictionary().ContainsKey("area") ? model.taskResult.Result.GetRouteValueDictionary()["area"].ToString() : String.Empty;
                    controllerPassed = model.taskResult.Result.GetRouteValueDictionary()["controller"].ToString();
                    actionPassed = model.taskResult.Result.GetRouteValueDictionary()["action"].ToString();

                    resultingLink = ajax.ActionLink(linktext, model.taskResult, model.ajaxOptions, formattedHtmlAttributes).ToHtmlString();
                    break;

                #endregion
            }

            // Icons and text replace the placeholder, so braces in the rest of the markup stay as
            // they are.
            resultingLink = resultingLink.Replace(linktext, prependedIcon + model.linkText + appendedIcon);
            
            // With no wrap tag the bare anchor is returned and no active class is computed.
            if (!String.IsNullOrEmpty(model.wrapTag))
            {
                // cssClass stays empty unless one of the route checks below matches.
                string actionPassedDuringRender = String.Empty, controllerPassedDuringRender = String.Empty, areaPassedDuringRender = String.Empty, cssClass = "";
                switch (model.actionTypePassed)
                {
                    case ActionTypePassed.HtmlRegular:
                    case ActionTypePassed.HtmlActionResult:
                    case ActionTypePassed.HtmlTaskResult:
                        // GetRequiredString throws when the current route has no action or
                        // controller value.
                        actionPassedDuringRender = html.ViewContext.RouteData.GetRequiredString("action");
                        controllerPassedDuringRender = html.ViewContext.RouteData.GetRequiredString("controller");
                        areaPassedDuringRender = html.ViewContext.RouteData.DataTokens.ContainsKey("area") ? html.ViewContext.RouteData.DataTokens["area"].ToString() : String.Empty;
                        break;

                    case ActionTypePassed.AjaxRegular:
                    case ActionTypePassed.AjaxActionResult:
                    case ActionTypePassed.AjaxTaskResult:
                        actionPassedDuringRender = ajax.ViewContext.RouteData.GetRequiredString("action");
                        controllerPassedDuringRender = ajax.ViewContext.RouteData.GetRequiredString("controller");
                        areaPassedDuringRender = ajax.ViewContext.RouteData.DataTokens.ContainsKey("area") ? ajax.ViewContext.RouteData.DataTokens["area"].ToString() : String.Empty;
                        break;
                }

                // All checks compare lower-cased strings and include the area. Example: the
                // current page Home/Index with no area and a link to home/About with no area match
                // on controller, so this flag gives "active" but the controller-and-action flag
                // does not.
                if (model.wrapTagControllerAware)
                    if (areaPassedDuringRender.ToLower() == areaPassed.ToLower() && controllerPassedDuringRender.ToLower() == controllerPassed.ToLower())
                        cssClass = "active";

                // This check can only set "active", never clear it, so with both flags on a
                // controller match alone still leaves "active" from the check above.
                if (model.wrapTagControllerAndActionAware)
                    if (areaPassedDuringRender.ToLower() == areaPassed.ToLower() && controllerPassedDuringRender.ToLower() == controllerPassed.ToLower() && actionPassedDuringRender.ToLower() == actionPassed.ToLower())
                        cssClass = "active";

                var wrapTag = new TagBuilder(model.wrapTag);
                // The disabled class is written into the model's own wrapTagHtmlAttrs dictionary
                // before it is merged onto the wrapper.
                if(model.disabled)
                    model.wrapTagHtmlAttrs.AddOrMergeCssClass("class", "disabled");

                wrapTag.MergeHtmlAttributes(model.wrapTagHtmlAttrs);
                if (!string.IsNullOrEmpty(cssClass))
                    wrapTag.AddCssClass(cssClass);
                // InnerHtml is not encoded, so the finished anchor markup goes in as-is.
                wrapTag.InnerHtml = resultingLink;
                
                resultingLink = wrapTag.ToString(TagRenderMode.Normal);
            }

            // Creating and then reading back the MvcHtmlString returns the same string.
            return MvcHtmlString.Create(resultingLink).ToString();
        }

        /// <summary>
        /// The attributes and classes shared by link buttons and buttons: btn, id, size, style,
        /// block, drop-down toggle, disabled and loading text.
        /// </summary>
        internal static IDictionary<string, object> FormatButtonAttributes(HtmlHelper html, BootstrapButtonModel model)
        {
            // The btn class goes first, then size and style classes, so a button always carries
            // btn whatever the model holds.
            var formattedHtmlAttributes = model.htmlAttributes.FormatHtmlAttributes();
            formattedHtmlAttributes.AddOrMergeCssClass("class", "btn");
            if (!string.IsNullOrEmpty(model.id))
                formattedHtmlAttributes.AddIfNotExist("id", model.id);

            formattedHtmlAttributes.AddOrMergeCssClass("class", BootstrapHelper.GetClassForButtonSize(model.size));
            // The style class lookup takes the helper, which is why RenderActionLinkButton needs a
            // non-null HtmlHelper even for Ajax links.
            formattedHtmlAttributes.AddOrMergeCssClass("class", BootstrapHelper.GetClassForButtonStyle(html, model.style));

            if (model.buttonBlock)
                formattedHtmlAttributes.AddOrMergeCssClass("class","btn-block");

            if (model.isDropDownToggle)
            {
                formattedHtmlAttributes.AddOrMergeCssClass("class", "dropdown-toggle");
                formattedHtmlAttributes.AddIfNotExist("data-toggle", "dropdown");
            }

            if (model.disabled)
                formattedHtmlAttributes.AddOrMergeCssClass("class", "disabled");

            // data-loading-text holds the text Bootstrap's button script shows while the button is
            // in its loading state.
            if (!string.IsNullOrEmpty(model.loadingText))
                formattedHtmlAttributes.AddOrReplace("data-loading-text", model.loadingText);

            return formattedHtmlAttributes;
        }

        public static string RenderActionLinkButton(HtmlHelper html, AjaxHelper ajax, BootstrapActionLinkButtonModel model)
        {
            // Ajax callers pass no HtmlHelper, so one is built from the ajax helper's view
            // context, view data container and routes.
            if (html == null)
            {
                html = new HtmlHelper(ajax.ViewContext, ajax.ViewDataContainer, ajax.RouteCollection);
            }
            var formattedHtmlAttributes = FormatButtonAttributes(html, model);

            // IDictionary.Add requires that title, and name below, are not already keys from
            // htmlAttributes.
            if(!string.IsNullOrWhiteSpace(model.title))
                formattedHtmlAttributes.Add("title", model.title);

            if (!string.IsNullOrWhiteSpace(model.name))
                formattedHtmlAttributes.Add("name", model.name);

            string resultingLink = string.Empty;
            if (model.iconPrepend != null || model.iconAppend != null)
            {
                string iconPrepend = string.Empty, iconAppend = string.Empty;
                if (model.iconPrepend != null)
                    iconPrepend = model.iconPrepend.ToHtmlString();
                if (model.iconAppend != null)
                    iconAppend = model.iconAppend.ToHtmlString();

                // A space follows the prepended icon only when text or an appended icon comes
                // after it, and one precedes the appended icon only when text or a prepended icon
                // comes before it. Example: prepended icon "<i></i>", text "Save", no appended
                // icon gives "<i></i> [[$LinkTextToReplace$]]", later "<i></i> Save"; with empty
                // text it gives just "<i></i>".
                string iconedLinkText = iconPrepend + (!string.IsNullOrEmpty(iconPrepend) && (!string.IsNullOrEmpty(model.text) || !string.IsNullOrEmpty(iconAppend)) ? " " : "") + "[[$LinkTextToReplace$]]" + (!string.IsNullOrEmpty(iconAppend) && (!string.IsNullOrEmpty(model.text) || !string.IsNullOrEmpty(iconPrepend)) ? " " : "") + iconAppend;
                // A fresh Guid serves as the ActionLink text; its hex digits and hyphens pass
                // encoding unchanged, so it can be found and replaced with the icon markup plus
                // the text placeholder.
                var randomGuid = Guid.NewGuid().ToString();
                resultingLink = GenerateActionLink(html, ajax, model, randomGuid, formattedHtmlAttributes);

                resultingLink = resultingLink.Replace(randomGuid, iconedLinkText);
            }
            else
            {
                resultingLink = GenerateActionLink(html, ajax, model, "[[$LinkTextToReplace$]]", formattedHtmlAttributes);
            }
            // In both branches the placeholder is finally replaced by model.text, which is
            // inserted without encoding.
            resultingLink = resultingLink.Replace("[[$LinkTextToReplace$]]", model.text);

            return MvcHtmlString.Create(resultingLink).ToString();
        }

        /// <summary>
        /// Builds the anchor for each action type as RenderActionLink does, but without reading
        /// target names; a value matching no case returns an empty string.
        /// </summary>
        private static string GenerateActionLink(HtmlHelper html, AjaxHelper ajax, BootstrapActionLinkButtonModel model, string linkText, IDictionary<string, object> htmlAttributes)
        {
            string resultingLink = string.Empty;
            switch (model.actionTypePassed)
            {
                case ActionTypePassed.HtmlRegular:
                    resultingLink = html.ActionLink(linkText, model.actionName, model.controllerName, model.protocol, model.hostName, model.fragment, model.routeValues, htmlAttributes).ToHtmlString();
                    break;

                case ActionTypePassed.HtmlActionResult:
                    resultingLink = html.ActionLink(linkText, model.result, htmlAttributes, model.protocol, model.hostName, model.fragment).ToHtmlString();
                    break;

                case ActionTypePassed.HtmlTaskResult:
                    resultingLink = html.ActionLink(linkText, model.taskResult, htmlAttributes, model.protocol, model.hostName, model.fragment).ToHtmlString();
                    break;

                case ActionTypePassed.AjaxRegular:
                    resultingLink = ajax.ActionLink(linkText, model.actionName, model.controllerName, model.protocol, model.hostName, model.fragment, model.routeValues, model.ajaxOptions, htmlAttributes).ToHtmlString();
                    break;

                case ActionTypePassed.AjaxActionResult:
                    resultingLink = ajax.ActionLink(linkText, model.result, model.ajaxOptions, htmlAttributes).ToHtmlString();
                    break;

                case ActionTypePassed.AjaxTaskResult:
                    resultingLink = ajax.ActionLink(linkText, model.taskResult, model.ajaxOptions, htmlAttributes).ToHtmlString();
                    break;
            }

            return resultingLink;
        }

        public static string RenderCheckBoxCustom(HtmlHelper html, BootstrapCheckBoxModel model)
        {
            // The full name adds the template prefix; for example prefix "Order" and field "Tags"
            // gives "Order.Tags", which is also the key looked up in ModelState.
            var fieldName = html.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(model.htmlFieldName);

            // Unobtrusive validation attributes and tooltip attributes are merged into the model's
            // own htmlAttributes, so the model carries them after rendering.
            model.htmlAttributes.MergeHtmlAttributes(html.GetUnobtrusiveValidationAttributes(model.htmlFieldName, model.metadata));

            var tooltipAttribute = BootstrapHelper.CheckTooltipAttribute(model.metadata);
            if (tooltipAttribute != null)
                model.htmlAttributes.MergeHtmlAttributes(tooltipAttribute.ToDictionary());

            ModelState modelState;
            // Posted-back state for this field, if any, drives the error class and the checked
            // state.
            if (html.ViewData.ModelState.TryGetValue(fieldName, out modelState))
            {
                if (modelState.Errors.Count > 0)
                    model.htmlAttributes.AddOrMergeCssClass("class", "input-validation-error");

                // The box is checked when the posted raw values contain its value; for example
                // posted values "1" and "3" check the box whose value is 3. This can only turn
                // checking on; a model already checked stays checked.
                if (modelState.Value != null && ((string[])modelState.Value.RawValue).Contains(model.value.ToString()))
                    model.isChecked = true;
            }

            var input = new TagBuilder("input");
            input.Attributes.Add("type", "checkbox");
            // Every box for one field shares this name, so all checked values post together under
            // it.
            input.Attributes.Add("name", fieldName);
            input.Attributes.Add("id", model.id);
            input.Attributes.Add("value", model.value.ToString());
            if (model.isChecked)
                input.Attributes.Add("checked", "checked");
            if (model.isDisabled)
                input.Attributes.Add("disabled", "disabled");
            // The caller's attributes are merged last onto the tag that already has type, name, id
            // and value.
            input.MergeHtmlAttributes(model.htmlAttributes.FormatHtmlAttributes());

            // Rendered as a self-closing input, so no closing tag is emitted.
            return input.ToString(TagRenderMode.SelfClosing);
        }

        public static string RenderDisplay(HtmlHelper html, BootstrapDisplayModel model)
        {
            // Passes the model's expression, template name, field name and extra view data
            // straight to MVC's Display; RenderEditor does the same with Editor.
            return html.Display(model.expression, model.templateName, model.htmlFieldName, model.additionalViewData).ToHtmlString();
        }

        public static string RenderEditor(HtmlHelper html, BootstrapDisplayModel model)
        {
            return html.Editor(model.expression, model.templateName, model.htmlFieldName, model.additionalViewData).ToHtmlString();
        }

        public static string RenderLink(BootstrapLinkModel model)
        {
            var formattedHtmlAttributes = model.htmlAttributes.FormatHtmlAttributes();
            // Here AddOrReplace lets model.id override an id given in htmlAttributes.
            if (!string.IsNullOrEmpty(model.id))
                formattedHtmlAttributes.AddOrReplace("id", model.id);

            if (model.disabled)
                formattedHtmlAttributes.AddOrMergeCssClass("class", "disabled");

            var linkTag = new TagBuilder("a");
            linkTag.MergeHtmlAttributes(formattedHtmlAttributes);
            // TagBuilder.MergeAttribute does not replace an existing key, so an href already among
            // the merged attributes is kept instead of model.url.
            linkTag.MergeAttribute("href", model.url);

            if (model.iconPrepend != null || model.iconAppend != null)
            {
                var iconPrepend = string.Empty;
                var iconAppend = string.Empty;
                if (model.iconPrepend != null)
                    iconPrepend = model.iconPrepend.ToHtmlString() + " ";
                if (model.iconAppend != null)
                    iconAppend = " " + model.iconAppend.ToHtmlString();

                // The icon markup is written back into model.linkText, so the model holds the
                // combined text afterwards.
                model.linkText = iconPrepend + model.linkText + iconAppend;
            }
            // InnerHtml is not encoded, so link text and icons are emitted as markup.
            linkTag.InnerHtml = model.linkText;
            

            var resultingLink = linkTag.ToString(TagRenderMode.Normal);
            // The wrapper mirrors RenderActionLink's but never gets an active class.
            if (!String.IsNullOrEmpty(model.wrapTag))
            {
                var wrapTag = new TagBuilder(model.wrapTag);
                if (model.disabled)
                    model.wrapTagHtmlAttrs.AddOrMergeCssClass("class", "disabled");

                wrapTag.MergeHtmlAttributes(model.wrapTagHtmlAttrs);
                wrapTag.InnerHtml = resultingLink;
                resultingLink = wrapTag.ToString(TagRenderMode.Normal);
            }

            return MvcHtmlString.Create(resultingLink).ToString();
        }

        /// <summary>
        /// Returns an unordered list (ul element) of validation messages that are in the System.Web.Mvc.ModelStateDictionary object and optionally displays only model-level errors.
        /// </summary>
        /// <param name="html">The HTML helper instance that this method extends.</param>
        /// <param name="excludePropertyErrors">true to have the summary display only model-level errors, or false to have the summary display all errors.</param>
        /// <param name="message">The message to display with the validation summary.</param>
        /// <param name="htmlAttributes">An dictionary that contains the HTML attributes for the element.</param>
        /// <returns>A string that contains an unordered list (ul element) of validation messages.</returns>
        public static MvcHtmlString RenderValidationSummary(HtmlHelper html, bool closeable, string message, IDictionary<string, object> htmlAttributes, bool excludePropertyErrors = true)
        {
            var errorQuery = new List<string>();

            // Model-level errors are those stored under the current HtmlFieldPrefix key, which is
            // the empty key at the top level.
            if (excludePropertyErrors)
            {
                ModelState modelState;
                html.ViewData.ModelState.TryGetValue(html.ViewData.TemplateInfo.HtmlFieldPrefix, out modelState);
                if (modelState != null)
                    errorQuery = modelState.Errors.Select(error => error.ErrorMessage).ToList();
            }
            else
            {
                // Otherwise errors from every ModelState entry are flattened into one list.
                errorQuery = (from state in html.ViewContext.ViewData.ModelState
                              from error in state.Value.Errors
                              select error.ErrorMessage).ToList();
            }

            // errorQuery is already a List, so the cast succeeds and no copy is made.
            IList<string> errorsList = errorQuery as IList<string> ?? errorQuery.ToList();
            // The error count decides both the alert classes and whether the close button is
            // visible.
            var totalErrors = errorsList.Count();

            var validationSummaryContainer = new TagBuilder("div");
            // With Version 3 the container gets the class "bmvc-3-validation-summary".
            validationSummaryContainer.AddCssClass("bmvc-{0}-validation-summary".F(VersionSpecific.Version));

            // Version 3 uses the alert-danger class and any other version alert-error; with no
            // errors neither alert class is added.
            if (totalErrors > 0)
                validationSummaryContainer.AddCssClass(VersionSpecific.Version == 3 ? "alert alert-danger" : "alert alert-error");

            if (closeable)
            {
                var closeButton  = new TagBuilder("button");
                closeButton.AddCssClass("close");
                closeButton.MergeAttribute("type", "button");
                closeButton.MergeAttribute("data-dismiss", "alert");
                // With no errors the close button is still emitted, only hidden by an inline
                // style.
                if(totalErrors == 0)
                    closeButton.MergeAttribute("style", "display: none;");
                closeButton.InnerHtml = "&times;";

                // Appending the TagBuilder to a string renders it through ToString, which writes
                // its full start and end tags.
                validationSummaryContainer.InnerHtml += closeButton;
            }

            // MVC's own summary, with its message and list, goes inside the container;
            // htmlAttributes apply to that inner element, not to the div.
            validationSummaryContainer.InnerHtml += html.ValidationSummary(excludePropertyErrors, message, htmlAttributes);

            return new MvcHtmlString(validationSummaryContainer.ToString());
        }
    }
}
