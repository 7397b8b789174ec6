/*
 * Builds the HTML strings for Bootstrap form inputs and wraps each one in a labelled control
 * group. The inputs covered are checkboxes, radio buttons, true/false radio pairs, text boxes,
 * passwords, text areas, file inputs, display text and checkbox or radio lists built from an enum.
 * Each RenderControlGroup* method renders the bare input through a sibling Render* method, renders
 * the label with RenderLabel, gets error markup from RenderValidationMessage and reads the field's
 * validity from ModelState. It passes these pieces to BootstrapControlGroup. Several inner
 * renderers read global switches from ViewData that decide whether the validation message goes
 * after the input, before it, or is left out because it is shown inline elsewhere.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Renderers
{
    internal static partial class Renderer<TModel>
    {
        /// <summary>
        /// Produces the MVC checkbox for the field with its validation message appended. Attributes
        /// are gathered in a fixed order: unobtrusive validation attributes first, then tooltip
        /// attributes from metadata, then the explicit id. Unlike the text renderers, no ViewData
        /// switch is consulted here, so the message always comes after the input.
        /// </summary>
        public static string RenderCheckBox(HtmlHelper<TModel> html, BootstrapCheckBoxModel model)
        {
            model.htmlAttributes.MergeHtmlAttributes(html.GetUnobtrusiveValidationAttributes(model.htmlFieldName, model.metadata));

            var tooltip = BootstrapHelper.CheckTooltipAttribute(model.metadata);
            if (tooltip != null)
            {
                model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
            }

            // The id is only replaced when model.id is non-empty. A null or empty id therefore
            // leaves any id already present in htmlAttributes, or the one MVC generates from the
            // field name, in place.
            var htmlAttributes = string.IsNullOrEmpty(model.id) ? model.htmlAttributes : model.htmlAttributes.AddOrReplace("id", model.id);

            var validation = RenderValidationMessage(html, model.displayValidationMessage, model.htmlFieldName, model.validationMessageStyle);

            return html.CheckBox(model.htmlFieldName, model.isChecked, htmlAttributes.FormatHtmlAttributes()).ToHtmlString() + validation;
        }

        /// <summary>
        /// Wraps an action link in a control group laid out like a text box. A null validation
        /// message is passed and no ModelState lookup is made, so the group is built without a
        /// validity flag.
        /// </summary>
        public static string RenderControlGroupActionLink(HtmlHelper<TModel> html, AjaxHelper ajax, BootstrapActionLinkModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = Renderer.RenderActionLink(html, ajax, inputModel);
            var labelString = RenderLabel(html, labelModel);
            const ControlGroupType controlGroupType = ControlGroupType.textboxLike;

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, null, controlGroupType, controlGroupModel);

            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// Same layout as RenderControlGroupActionLink, but the inner markup comes from the
        /// button-styled action link renderer.
        /// </summary>
        public static string RenderControlGroupActionLinkButton(HtmlHelper<TModel> html, AjaxHelper ajax, BootstrapActionLinkButtonModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = Renderer.RenderActionLinkButton(html, ajax, inputModel);
            var labelString = RenderLabel(html, labelModel);
            const ControlGroupType controlGroupType = ControlGroupType.textboxLike;

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, null, controlGroupType, controlGroupModel);

            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// Checkbox groups have two layouts chosen by labelPositionedLeft. With the label on the
        /// right, the checkbox is rendered inside the label through innerInputType and
        /// innerInputModel, controlsHtml stays null and the group stays checkboxLike. With the
        /// label on the left, the label gets column classes and the checkbox is rendered separately
        /// as the controls part, which switches the group to textboxLike. In both cases the
        /// validation message travels inside the label, and the group itself receives an empty
        /// message.
        /// </summary>
        public static string RenderControlGroupCheckBox(HtmlHelper<TModel> html, BootstrapCheckBoxModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            // The message is computed first because it is injected into the label model before
            // RenderLabel runs.
            var validationMessage = RenderValidationMessage(html, inputModel.displayValidationMessage, inputModel.htmlFieldName, inputModel.validationMessageStyle);
            string controlsHtml = null;
            var controlGroupType = ControlGroupType.checkboxLike;

            if (!inputModel.labelPositionedLeft)
            {
                labelModel.innerInputType = BootstrapInputType.CheckBox;
                labelModel.innerInputModel = inputModel;
            }
            else
            {
                // The label classes come from VersionSpecific.ControlLabel, which uses the form
                // type and the xs/sm/md/lg widths. They are merged into the existing class
                // attribute rather than replacing it.
                string labelClasses = VersionSpecific.ControlLabel(controlGroupModel.formType, labelModel.widthXs, labelModel.widthSm, labelModel.widthMd, labelModel.widthLg);
                labelModel.htmlAttributes.AddOrMergeCssClass("class", labelClasses);
            }

            labelModel.innerValidationMessage = validationMessage;
            var labelString = RenderLabel(html, labelModel);

            if (inputModel.labelPositionedLeft)
            {
                controlsHtml = RenderCheckBox(html, inputModel);
                controlGroupType = ControlGroupType.textboxLike;
            }

            // isValidField defaults to true and is replaced by ModelState's verdict for the field
            // name. The result is passed on to BootstrapControlGroup.
            bool isValidField = true;
            if (inputModel != null) isValidField = html.ViewData.ModelState.IsValidField(inputModel.htmlFieldName);

            var controlGroupHtml = new BootstrapControlGroup(html, controlsHtml, labelString, string.Empty, controlGroupType, controlGroupModel, isValidField);
            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// Joins arbitrary controls into one control group. The controls' HTML is concatenated with
        /// a single space between neighbours and none after the last one; withoutSpaces removes the
        /// spaces. For example, controls A, B and C give "A B C", or "ABC" with withoutSpaces.
        /// Validation is keyed to validationMessageHtmlFieldName rather than to the label's field
        /// name.
        /// </summary>
        public static string RenderControlGroupCustom(HtmlHelper<TModel> html, BootstrapControlGroupCustomModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            // Both global switches come from the controller's ViewData. A missing key counts as
            // false, and a value that is not a bool makes the cast throw.
            var setValidationMessageInline = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"] != null && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"];
            var setValidationMessageBeforeInput = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"] != null && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"];
            // Placeholder {0} is the joined controls and {1} is the validation message. The
            // before-input switch swaps them so the message comes first.
            var format = !setValidationMessageBeforeInput ? "{0}{1}" : "{1}{0}";
            var controlsString = "";

            var list = inputModel.controls.ToList();
            list.ForEach(x => controlsString += x.ToHtmlString() + (!inputModel.withoutSpaces && x != list.Last() ? " " : ""));

            // When displayLabel is set, any explicit labelText is discarded, leaving only
            // htmlFieldName and metadata for RenderLabel to work from.
            if (inputModel.displayLabel)
            {
                labelModel.labelText = null;
            }

            string labelString;
            // A label is rendered when there is a field name, a label text, the displayLabel flag,
            // or a horizontal form. The form type is compared by its enum name "Horizontal", so
            // horizontal forms get a label even with no field or text; every other case yields an
            // empty label string.
            if (!string.IsNullOrEmpty(labelModel.htmlFieldName) || !string.IsNullOrEmpty(labelModel.labelText) || inputModel.displayLabel || (controlGroupModel.formType != null && controlGroupModel.formType.ToString() == "Horizontal"))
            {
                labelString = RenderLabel(html, labelModel ?? new BootstrapLabelModel
                {
                    htmlFieldName = labelModel.htmlFieldName,
                    metadata = labelModel.metadata,
                    htmlAttributes = new { @class = "control-label" }.ToDictionary()
                });
            }
            else
            {
                labelString = string.Empty;
            }

            // When validationMessageHtmlFieldName is null, no lookup changes isValidField below,
            // so the group is treated as valid.
            var validationMessage = RenderValidationMessage(html, inputModel.displayValidationMessage, inputModel.validationMessageHtmlFieldName, inputModel.validationMessageStyle);

            bool isValidField = true;
            if (inputModel.validationMessageHtmlFieldName != null) isValidField = html.ViewData.ModelState.IsValidField(inputModel.validationMessageHtmlFieldName);

            // The message is used twice: it is placed next to the controls unless the inline
            // switch is on, and it is also passed to the group as its separate message argument.
            return new BootstrapControlGroup(html, string.Format(format, controlsString, !setValidationMessageInline ? validationMessage : string.Empty), labelString, validationMessage, ControlGroupType.textboxLike, controlGroupModel, isValidField).ToHtmlString();
        }

        /// <summary>
        /// Shows a read-only value: RenderDisplay's output is wrapped in a form-control-static div.
        /// Validity is looked up by inputModel.expression rather than an html field name, and the
        /// group receives an empty validation message.
        /// </summary>
        public static string RenderControlGroupDisplay(HtmlHelper<TModel> html, BootstrapDisplayModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = string.Format("<div class='form-control-static'>{0}</div>", Renderer.RenderDisplay(html, inputModel));

            var labelString = RenderLabel(html, labelModel);

            bool isValidField = true;
            if (inputModel != null) isValidField = html.ViewData.ModelState.IsValidField(inputModel.expression);

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, string.Empty, ControlGroupType.textboxLike, controlGroupModel, isValidField);

            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// RenderDisplayText already produces its own form-control-static div, so its output is
        /// used without further wrapping. No validation message is shown for display text.
        /// </summary>
        public static string RenderControlGroupDisplayText(HtmlHelper<TModel> html, BootstrapDisplayTextModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = RenderDisplayText(html, inputModel);

            var labelString = RenderLabel(html, labelModel);

            bool isValidField = true;
            if (inputModel != null) isValidField = html.ViewData.ModelState.IsValidField(inputModel.htmlFieldName);

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, string.Empty, ControlGroupType.textboxLike, controlGroupModel, isValidField);

            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// Takes a BootstrapDisplayModel like the display group and passes RenderEditor's markup
        /// through unchanged. Validity is keyed on the expression, and the group gets an empty
        /// message.
        /// </summary>
        public static string RenderControlGroupEditor(HtmlHelper<TModel> html, BootstrapDisplayModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = Renderer.RenderEditor(html, inputModel);

            var labelString = RenderLabel(html, labelModel);

            bool isValidField = true;
            if (inputModel != null) isValidField = html.ViewData.ModelState.IsValidField(inputModel.expression);

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, string.Empty, ControlGroupType.textboxLike, controlGroupModel, isValidField);

            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// RenderFile already appends the validation message unless the inline switch is on. The
        /// same message is also handed to the control group as its separate argument.
        /// </summary>
        public static string RenderControlGroupFile(HtmlHelper<TModel> html, BootstrapFileModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = RenderFile(html, inputModel);

            var labelString = RenderLabel(html, labelModel);
            var validationMessage = RenderValidationMessage(html, inputModel.displayValidationMessage, inputModel.htmlFieldName, inputModel.validationMessageStyle);

            bool isValidField = true;
            if (inputModel != null) isValidField = html.ViewData.ModelState.IsValidField(inputModel.htmlFieldName);

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, validationMessage, ControlGroupType.textboxLike, controlGroupModel, isValidField);

            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// The whole enum-driven list, including its container and any message placement, comes
        /// from RenderInputListFromEnum. Validity is checked against the list's single field name.
        /// </summary>
        public static string RenderControlGroupInputListFromEnum(HtmlHelper<TModel> html, BootstrapInputListFromEnumModel model, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = RenderInputListFromEnum(html, model);

            var labelString = RenderLabel(html, labelModel);
            var validationMessage = RenderValidationMessage(html, model.displayValidationMessage, model.htmlFieldName, model.validationMessageStyle);

            bool isValidField = true;
            if (model != null) isValidField = html.ViewData.ModelState.IsValidField(model.htmlFieldName);

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, validationMessage, ControlGroupType.textboxLike, controlGroupModel, isValidField);

            return controlGroupHtml.ToHtmlString();
        }

        public static string RenderControlGroupLink(HtmlHelper<TModel> html, BootstrapLinkModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = Renderer.RenderLink(inputModel);
            var labelString = RenderLabel(html, labelModel);
            const ControlGroupType controlGroupType = ControlGroupType.textboxLike;

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, null, controlGroupType, controlGroupModel);

            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// Reuses the text box path with isPassword set, so the input is created by html.Password
        /// with no value and a posted password is not written back into the page.
        /// </summary>
        public static string RenderControlGroupPassword(HtmlHelper<TModel> html, BootstrapTextBoxModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = RenderTextBox(html, inputModel, true);

            var labelString = RenderLabel(html, labelModel);
            var validationMessage = RenderValidationMessage(html, inputModel.displayValidationMessage, inputModel.htmlFieldName, inputModel.validationMessageStyle);

            bool isValidField = true;
            if (inputModel != null) isValidField = html.ViewData.ModelState.IsValidField(inputModel.htmlFieldName);

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, validationMessage, ControlGroupType.textboxLike, controlGroupModel, isValidField);

            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// A single radio button is rendered only inside its label: the controls argument is null
        /// and the group is checkboxLike. The message is built here rather than through
        /// RenderValidationMessage, so only inputModel.displayValidationMessage decides whether it
        /// shows and the global ShowValidationMessage switch is not consulted. Bootstrap 3 uses
        /// MVC's markup as-is; other versions wrap it in BootstrapHelpText with the chosen style.
        /// </summary>
        public static string RenderControlGroupRadioButton(HtmlHelper<TModel> html, BootstrapRadioButtonModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var validationMessage = string.Empty;
            if (inputModel.displayValidationMessage && html.ValidationMessage(inputModel.htmlFieldName) != null)
            {
                var sValidation = html.ValidationMessage(inputModel.htmlFieldName).ToHtmlString();
                validationMessage = VersionSpecific.Version == 3 ? sValidation : new BootstrapHelpText(sValidation, inputModel.validationMessageStyle).ToHtmlString();
            }
            labelModel.innerValidationMessage = validationMessage;
            var labelString = RenderLabel(html, labelModel);

            bool isValidField = true;
            if (inputModel != null) isValidField = html.ViewData.ModelState.IsValidField(inputModel.htmlFieldName);

            var controlGroupHtml = new BootstrapControlGroup(html, null, labelString, string.Empty, ControlGroupType.checkboxLike, controlGroupModel, isValidField);
            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// Renders the true/false radio pair as the controls part of a textbox-like group, with the
        /// message also passed as the group's separate argument.
        /// </summary>
        public static string RenderControlGroupRadioButtonTrueFalse(HtmlHelper<TModel> html, BootstrapRadioButtonTrueFalseModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = RenderRadioButtonTrueFalse(html, inputModel);

            var labelString = RenderLabel(html, labelModel);

            var validationMessage = RenderValidationMessage(html, inputModel.displayValidationMessage, inputModel.htmlFieldName, inputModel.validationMessageStyle);

            bool isValidField = true;
            if (inputModel != null) isValidField = html.ViewData.ModelState.IsValidField(inputModel.htmlFieldName);

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, validationMessage, ControlGroupType.textboxLike, controlGroupModel, isValidField);

            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// Only DropDownList and ListBox produce an input. Any other inputType leaves inputString
        /// empty, so the group holds just the label and the message.
        /// </summary>
        public static string RenderControlGroupSelectElement(HtmlHelper<TModel> html, BootstrapSelectElementModel inputModel, BootstrapLabelModel labelModel, BootstrapInputType inputType, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = string.Empty;
            if (inputType == BootstrapInputType.DropDownList)
            {
                inputString = RenderSelectElement(html, inputModel, BootstrapInputType.DropDownList);
            }

            if (inputType == BootstrapInputType.ListBox)
            {
                inputString = RenderSelectElement(html, inputModel, BootstrapInputType.ListBox);
            }

            var labelString = RenderLabel(html, labelModel);
            var validationMessage = RenderValidationMessage(html, inputModel.displayValidationMessage, inputModel.htmlFieldName, inputModel.validationMessageStyle);

            bool isValidField = true;
            if (inputModel != null) isValidField = html.ViewData.ModelState.IsValidField(inputModel.htmlFieldName);

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, validationMessage, ControlGroupType.textboxLike, controlGroupModel, isValidField);

            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// Shows fixed text rather than a bound value: the group is always marked valid and gets a
        /// null message. Text goes into InnerHtml, which TagBuilder does not encode, so markup in
        /// Text is rendered as HTML. RenderDisplayText, by contrast, uses SetInnerText.
        /// </summary>
        public static string RenderControlGroupText(HtmlHelper<TModel> html, BootstrapTextModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            #region Render Input String

            var div = new TagBuilder("div");

            // The form-control-static class is merged before the attributes are copied onto the
            // div, so it ends up alongside any classes the caller supplied.
            inputModel.htmlAttributes.AddOrMergeCssClass("class", "form-control-static");

            var tooltip = BootstrapHelper.CheckTooltipAttribute(inputModel.metadata);
            if (tooltip != null)
            {
                inputModel.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
            }

            var helpText = inputModel.helpText != null ? inputModel.helpText.ToHtmlString() : string.Empty;

            div.MergeAttributes(inputModel.htmlAttributes);
            div.InnerHtml = inputModel.Text;

            var inputString = div.ToString(TagRenderMode.Normal) + helpText;

            #endregion

            #region Render Label String

            var labelString = RenderLabel(html, labelModel);

            #endregion

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, null, ControlGroupType.textboxLike, controlGroupModel, true);

            return controlGroupHtml.ToHtmlString();
        }

        public static string RenderControlGroupTextArea(HtmlHelper<TModel> html, BootstrapTextAreaModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = RenderTextArea(html, inputModel);

            var labelString = RenderLabel(html, labelModel);
            var validationMessage = RenderValidationMessage(html, inputModel.displayValidationMessage, inputModel.htmlFieldName, inputModel.validationMessageStyle);

            bool isValidField = true;
            if (inputModel != null) isValidField = html.ViewData.ModelState.IsValidField(inputModel.htmlFieldName);

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, validationMessage, ControlGroupType.textboxLike, controlGroupModel, isValidField);

            return controlGroupHtml.ToHtmlString();
        }

        public static string RenderControlGroupTextBox(HtmlHelper<TModel> html, BootstrapTextBoxModel inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
        {
            var inputString = RenderTextBox(html, inputModel);

            var labelString = RenderLabel(html, labelModel);
            var validationMessage = RenderValidationMessage(html, inputModel.displayValidationMessage, inputModel.htmlFieldName, inputModel.validationMessageStyle);

            bool isValidField = true;
            if (inputModel != null) isValidField = html.ViewData.ModelState.IsValidField(inputModel.htmlFieldName);

            var controlGroupHtml = new BootstrapControlGroup(html, inputString, labelString, validationMessage, ControlGroupType.textboxLike, controlGroupModel, isValidField);

            return controlGroupHtml.ToHtmlString();
        }

        /// <summary>
        /// Shows the bound value as encoded text in a form-control-static div, followed by any help
        /// text. Enum values show their description from GetEnumDescription, other values use
        /// ToString, and a null model gives an empty div. For example, an enum property holding a
        /// member with a description attribute displays that description rather than the member
        /// name.
        /// </summary>
        public static string RenderDisplayText(HtmlHelper<TModel> html, BootstrapDisplayTextModel model)
        {
            var text = "";
            if (model.metadata.Model != null)
            {
                text = model.metadata.Model.GetType().IsEnum ? ((Enum)model.metadata.Model).GetEnumDescription() : model.metadata.Model.ToString();
            }

            var tooltip = BootstrapHelper.CheckTooltipAttribute(model.metadata);
            if (tooltip != null)
            {
                model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
            }

            var div = new TagBuilder("div");

            model.htmlAttributes.AddOrMergeCssClass("class", "form-control-static");

            // The class and tooltip are merged into model.htmlAttributes first, then the formatted
            // attributes are copied onto the div in one step, so both reach the output.
            div.MergeHtmlAttributes(model.htmlAttributes.FormatHtmlAttributes());
            div.SetInnerText(text);

            var helpText = model.helpText != null ? model.helpText.ToHtmlString() : string.Empty;

            return div.ToString(TagRenderMode.Normal) + helpText;
        }

        /// <summary>
        /// Renders a file input through html.TextBox with a null value. The type attribute is set
        /// after formatting, so "File" replaces any type the caller gave. With the default order
        /// the output is input, help text, then message; with the before-input switch it is
        /// message, input, help text. The inline switch leaves the message out entirely.
        /// </summary>
        public static string RenderFile(HtmlHelper<TModel> html, BootstrapFileModel model)
        {
            var setValidationMessageInline = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"] != null && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"];
            var setValidationMessageBeforeInput = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"] != null && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"];
            var format = !setValidationMessageBeforeInput ? "{0}{1}{2}" : "{2}{0}{1}";

            model.htmlAttributes.MergeHtmlAttributes(html.GetUnobtrusiveValidationAttributes(model.htmlFieldName, model.metadata));

            var tooltip = BootstrapHelper.CheckTooltipAttribute(model.metadata);
            if (tooltip != null)
            {
                model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
            }

            // The id is applied to the formatted copy after the type, and only when model.id is
            // non-empty.
            var attributes = model.htmlAttributes.FormatHtmlAttributes().AddOrReplace("type", "File");
            if (!string.IsNullOrEmpty(model.id)) attributes.AddOrReplace("id", model.id);

            var helpText = model.helpText != null ? model.helpText.ToHtmlString() : string.Empty;

            var validationMessage = !setValidationMessageInline ? RenderValidationMessage(html, model.displayValidationMessage, model.htmlFieldName, model.validationMessageStyle) : string.Empty;

            return string.Format(format, html.TextBox(model.htmlFieldName, null, attributes).ToHtmlString(), helpText, validationMessage);
        }

        /// <summary>
        /// Wraps already-rendered list items in an input-list-container div and adds the validation
        /// message before or after it. Overflow mode turns on scrolling, always sets max-height and
        /// sets max-width only when overflowWidth has a value; an overflowHeight of 0 gives "0px".
        /// Columns and the Bootstrap 2 inline wrapping each wrap every item in another div. When
        /// both apply, items are wrapped twice, the column div inside the inline div.
        /// </summary>
        public static string RenderInputListContainer(HtmlHelper<TModel> html, string htmlFieldName, List<string> inputs, int? numberOfColumns, bool displayInColumnsCondition, int columnPixelWidth, bool displayInlineBlock, bool displayValidationMessage, HelpTextStyle validationMessageStyle, bool isOverflow, int? overflowWidth, int overflowHeight, IDictionary<string, Object> containerHtmlAttributes)
        {
            var setValidationMessageInline = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"] != null && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"];
            var setValidationMessageBeforeInput = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"] != null && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"];
            var format = !setValidationMessageBeforeInput ? "{0}{1}" : "{1}{0}";

            var div = new TagBuilder("div");
            div.AddCssClass("input-list-container");
            if (containerHtmlAttributes != null) div.MergeHtmlAttributes(containerHtmlAttributes);

            if (isOverflow)
            {
                div.AddCssStyle("overflow", "scroll");
                if (overflowWidth.HasValue) div.AddCssStyle("max-width", overflowWidth.Value + "px");
                div.AddCssStyle("max-height", overflowHeight + "px");
            }

            // Under Bootstrap 2, a container that shows a message is made inline-block and
            // vertically centred with a small top margin, so the list can sit beside its message.
            if (VersionSpecific.Version == 2)
            {
                if (displayValidationMessage)
                {
                    div.AddCssStyle("display", "inline-block");
                    div.AddCssStyle("vertical-align", "middle");
                    div.AddCssStyle("margin-top", "4px");
                }
            }

            // Column layout needs both numberOfColumns and displayInColumnsCondition. The
            // container's max-width is the column width times the count. For example, 3 columns of
            // 150 px give max-width 450px, and each item sits in a 150px inline-block div, so
            // items flow three to a row.
            if (numberOfColumns != null)
            {
                if (displayInColumnsCondition)
                {
                    div.AddCssStyle("max-width", columnPixelWidth * numberOfColumns + "px");

                    var columnsDivs = new List<string>();
                    var innerDiv = new TagBuilder("div");
                    innerDiv.AddCssClass("input-list-column");
                    innerDiv.AddCssStyle("width", columnPixelWidth.ToString() + "px");
                    innerDiv.AddCssStyle("display", "inline-block");

                    // A single TagBuilder is reused: its InnerHtml is overwritten and serialised
                    // on each pass, so each stored string holds only that item's input.
                    foreach (var input in inputs)
                    {
                        innerDiv.InnerHtml = input;
                        columnsDivs.Add(innerDiv.ToString());
                    }

                    inputs = columnsDivs;
                }
            }

            if (displayInlineBlock && VersionSpecific.Version == 2)
            {
                var liLikeDivs = new List<string>();
                var innerDiv = new TagBuilder("div");
                innerDiv.AddCssClass("input-list-inline");
                innerDiv.AddCssStyle("display", "inline-block");

                foreach (var input in inputs)
                {
                    innerDiv.InnerHtml = input;
                    liLikeDivs.Add(innerDiv.ToString());
                }

                inputs = liLikeDivs;
            }

            // Items are concatenated in their original order with nothing between them; spacing
            // comes only from the wrapper divs' inline-block styling.
            var inputsCombined = string.Empty;
            inputs.ForEach(c => inputsCombined += c);

            div.InnerHtml = inputsCombined;
            var validationMessage = !setValidationMessageInline ? RenderValidationMessage(html, displayValidationMessage, htmlFieldName, validationMessageStyle) : string.Empty;
            return string.Format(format, div.ToString(TagRenderMode.Normal), validationMessage);
        }

        /// <summary>
        /// Builds a checkbox or radio list from an enum's members. The enum type is EnumType when
        /// given, otherwise the model type unwrapped. Nullable&lt;T&gt; and generic enumerables use
        /// their first generic argument, and arrays use their element type, so Color?,
        /// List&lt;Color&gt; and Color[] all resolve to Color. The isIEnumerable and isArray flags
        /// are taken before unwrapping and later tell IsSelected how to read the current model
        /// value.
        /// </summary>
        public static string RenderInputListFromEnum(HtmlHelper<TModel> html, BootstrapInputListFromEnumModel model)
        {
            var type = model.EnumType ?? model.metadata.ModelType;

            var displayValidationMessage = model.displayValidationMessage;

            var isIEnumerable = type.IsGenericEnumerable();
            var isArray = type.IsArray;

            if (type.IsNullableEnum() || isIEnumerable) type = type.GetGenericArguments().First(); // Get type if ienumerable
            if (isArray) type = type.GetElementType(); // Get type if array

            var dropdownElements = new List<Tuple<string, string, bool, IDictionary<string, object>, IDictionary<string, object>, IDictionary<string, object>>>();

            // Enum.GetValues returns the members in ascending order of their underlying values;
            // this is the order used when no ordering flag is set.
            IEnumerable<Enum> enumValues = from Enum value in Enum.GetValues(type) select value;

            if (model.ExcludeMembers != null && model.ExcludeMembers.Length > 0)
            {
                var collection = new List<Enum>();
                // Exclusion uses boxed enum equality, so an excluded value removes every member
                // that shares that underlying value and type.
                foreach (var item in enumValues) if (!model.ExcludeMembers.Contains(item)) collection.Add(item);
                enumValues = collection;
            }

            // Both ordering flags may be set. The description sort runs last and becomes the
            // primary key. Because OrderBy is stable, the earlier value order then only breaks
            // ties between equal descriptions. OrderDesc reverses whichever sort applies.
            if (model.OrderByValue == true) enumValues = model.OrderDesc ? enumValues.OrderByDescending(x => x) : enumValues.OrderBy(x => x);
            if (model.OrderByDescription == true) enumValues = model.OrderDesc ? enumValues.OrderByDescending(x => x.GetEnumDescription()) : enumValues.OrderBy(x => x.GetEnumDescription());

            foreach (var e in enumValues)
            {
                // Each tuple holds the member's name from Enum.Parse and ToString, its
                // description, whether it is selected, and then the per-member input attributes,
                // data attributes and label attributes. The per-member attributes are found by
                // matching the member name in the corresponding list; an empty list yields null.
                // Two entries with the same name in one list make SingleOrDefault throw.
                dropdownElements.Add(new Tuple<string, string, bool, IDictionary<string, object>, IDictionary<string, object>, IDictionary<string, object>>(
                    Enum.Parse(type, e.ToString()).ToString(), e.GetEnumDescription(), IsSelected(model.metadata.Model, e, isIEnumerable, isArray),
                    model.inputHtmlAttributesFromFunc.Count <= 0 ? null : TypeExtensions.TypeExtensions.ToDictionary(model.inputHtmlAttributesFromFunc.SingleOrDefault(x => x.Item1.ToString() == e.ToString()).Item2),
                    model.inputDataAttributesFromFunc.Count <= 0 ? null : TypeExtensions.TypeExtensions.ToDictionary(model.inputDataAttributesFromFunc.SingleOrDefault(x => x.Item1.ToString() == e.ToString()).Item2),
                    model.labelHtmlAttributesFromFunc.Count <= 0 ? null : TypeExtensions.TypeExtensions.ToDictionary(model.labelHtmlAttributesFromFunc.SingleOrDefault(x => x.Item1.ToString() == e.ToString()).Item2)));
            }

            var inputs = new List<string>();
            var i = 0;

            foreach (var option in dropdownElements)
            {
                // Fresh copies of the shared attribute dictionaries are made for each option, so
                // per-member merges and the label classes added later do not leak into the next
                // option. Input attributes are merged in this order: member attributes, member
                // data attributes converted to data-* form, then commonInputHtmlAttributes.
                var inputHtmlAttributes = new Dictionary<string, object>(model.inputHtmlAttributes);
                var labelHtmlAttributes = new Dictionary<string, object>(model.labelHtmlAttributes);

                inputHtmlAttributes.MergeHtmlAttributes(option.Item4);
                inputHtmlAttributes.MergeHtmlAttributes(option.Item5.ToHtmlDataAttributes());
                inputHtmlAttributes.MergeHtmlAttributes(model.commonInputHtmlAttributes);

                labelHtmlAttributes.MergeHtmlAttributes(option.Item6);

                // The running index i gives each item a distinct id suffix, and every item is
                // rendered as enabled.
                inputs.Add(RenderInputListItem(html, model.inputType, model.htmlFieldName, model.metadata, i, option.Item1, option.Item2, inputHtmlAttributes, labelHtmlAttributes, option.Item3, false, model.displayInlineBlock, model.labelPositionedLeft, model.AsButtonGroup, model.AsButtonGroupStyle));
                i++;
            }

            // Enum lists never use overflow mode, so the overflow arguments are fixed at false,
            // null and 0.
            return RenderInputListContainer(html, model.htmlFieldName, inputs, model.numberOfColumns, model.displayInColumnsCondition, model.columnPixelWidth, model.displayInlineBlock, displayValidationMessage, model.validationMessageStyle, false, null, 0, model.containerHtmlAttributes);
        }

        private static bool IsSelected(object value, Enum e, bool isIEnumerable, bool isArray) // iEnumerable for Multiselect listboxes, isarray for selected select listboxes. ToString used in case of enum Flags
        {
            // A scalar model is compared with Enum.Equals, which is true only for the same enum
            // type and value. Collections are compared by ToString, so a string array holding
            // "Red" selects the Red member. The loops stop at the first match.
            if (!isIEnumerable && !isArray) return e.Equals(value);

            var selected = false;
            if (isArray)
            {
                var array = (Array)value;
                foreach (var item in array)
                {
                    selected = item.ToString() == e.ToString();
                    if (selected) break;
                }
            }
            else
            {
                var values = (IEnumerable)value;
                foreach (var item in values)
                {
                    selected = item.ToString() == e.ToString();
                    if (selected) break;
                }
            }
            return selected;
        }

        /// <summary>
        /// Renders one checkbox or radio inside its label and, for Bootstrap 3, wraps that label in
        /// a checkbox or radio div. Any other inputType leaves the inner input empty, so only the
        /// label is produced. Under Bootstrap 3, button-group mode styles the label as a button and
        /// drops the wrapper div.
        /// </summary>
        public static string RenderInputListItem(HtmlHelper<TModel> html, BootstrapInputType inputType, string htmlFieldName, ModelMetadata metadata, int index, string inputValue, string inputText, IDictionary<string, Object> inputHtmlAttributes, IDictionary<string, Object> labelHtmlAttributes, bool inputIsChecked, bool inputIsDisabled, bool displayInlineBlock, bool labelPositionedLeft, bool asButtonGroup, dynamic asButtonGroupStyle)
        {
            var output = String.Empty;

            var fieldName = html.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(htmlFieldName);
            // This is the caller's dictionary itself, not a copy, so the classes added below end
            // up in whatever the caller passed. RenderInputListFromEnum passes a fresh copy for
            // each item.
            var localLabelHtmlAttributes = labelHtmlAttributes;

            if (VersionSpecific.Version == 3 && asButtonGroup) // We dont want to show native radio buttons
            {
                localLabelHtmlAttributes.AddOrMergeCssClass("class", "btn");
                localLabelHtmlAttributes.AddOrMergeCssClass("class", (string)BootstrapHelper.GetClassForButtonStyle(html, asButtonGroupStyle));
                // Checked items also get bmvc-btn-toggle, so the pre-selected button shows as
                // toggled.
                if (inputIsChecked) localLabelHtmlAttributes.AddOrMergeCssClass("class", "bmvc-btn-toggle");
            }

            switch (inputType)
            {
                case BootstrapInputType.CheckBoxList:

                    if (VersionSpecific.Version == 2) localLabelHtmlAttributes.AddOrMergeCssClass("class", "checkbox").FormatHtmlAttributes();

                    // The id is the formatted full field name plus "_" and the item index, which
                    // keeps ids distinct among the items of one list. The item is checked only
                    // when inputIsChecked says so.
                    var checkBoxModel = new BootstrapCheckBoxModel(html)
                    {
                        htmlFieldName = htmlFieldName,
                        value = inputValue,
                        metadata = metadata,
                        htmlAttributes = inputHtmlAttributes.FormatHtmlAttributes(),
                        id = TypeExtensions.TypeExtensions.FormatForMvcInputId(fieldName) + "_" + index,
                        isChecked = inputIsChecked,
                        isDisabled = inputIsDisabled
                    };

                    output = Renderer.RenderCheckBoxCustom(html, checkBoxModel);
                    break;

                case BootstrapInputType.RadioList:

                    if (VersionSpecific.Version == 2) localLabelHtmlAttributes.AddOrMergeCssClass("class", "radio").FormatHtmlAttributes();

                    var radioInputModel = new BootstrapRadioButtonModel
                    {
                        htmlFieldName = htmlFieldName,
                        value = inputValue,
                        metadata = metadata,
                        htmlAttributes = inputHtmlAttributes.FormatHtmlAttributes(),
                        id = TypeExtensions.TypeExtensions.FormatForMvcInputId(fieldName) + "_" + index,
                        isChecked = inputIsChecked,
                        isDisabled = inputIsDisabled
                    };

                    output = RenderRadioButton(html, radioInputModel);
                    break;
            }

            // The rendered input becomes the label's innerInput, and the required star is turned
            // off for individual list items.
            var controlLabelModel = new BootstrapLabelModel
            {
                index = index,
                htmlFieldName = htmlFieldName,
                labelText = inputText,
                metadata = metadata,
                htmlAttributes = localLabelHtmlAttributes,
                innerInput = MvcHtmlString.Create(output),
                showRequiredStar = false,

                positionedLeft = labelPositionedLeft
            };

            // Versions other than 3 return the label unwrapped. Under version 3, a CheckBoxList
            // item outside button-group mode is wrapped in a checkbox div, and a RadioList item
            // outside button-group mode in a radio div; all other cases are left unwrapped. Slot
            // {1} adds " checkbox-inline" for inline display, for radio wrappers as well. For
            // example, a version-3 inline radio gives <div class='radio
            // checkbox-inline'>label</div>.
            var divFormat = VersionSpecific.Version != 3 ? "{0}" : (inputType != BootstrapInputType.CheckBoxList || asButtonGroup) ? (inputType != BootstrapInputType.RadioList || asButtonGroup) ? "{0}" : "<div class='radio{1}'>{0}</div>" : "<div class='checkbox{1}'>{0}</div>";
            return string.Format(divFormat, RenderLabel(html, controlLabelModel), displayInlineBlock ? " checkbox-inline" : "");
        }

        public static string RenderRadioButton(HtmlHelper<TModel> html, BootstrapRadioButtonModel model)
        {
            var tooltip = BootstrapHelper.CheckTooltipAttribute(model.metadata);
            if (tooltip != null)
            {
                model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
            }

            model.htmlAttributes.MergeHtmlAttributes(html.GetUnobtrusiveValidationAttributes(model.htmlFieldName, model.metadata));

            if (!string.IsNullOrEmpty(model.id)) model.htmlAttributes.AddOrReplace("id", model.id);

            var validation = RenderValidationMessage(html, model.displayValidationMessage, model.htmlFieldName, model.validationMessageStyle);

            // The button is checked either when isChecked is set or when value equals the current
            // model value under Equals. Tooltip, validation and id attributes have already been
            // merged by this point.
            return html.RadioButton(model.htmlFieldName, model.value, model.isChecked || model.value.Equals(model.metadata.Model), model.htmlAttributes.FormatHtmlAttributes()).ToHtmlString() + validation;
        }

        /// <summary>
        /// Renders a pair of radios, each inside its own label, in an inline-block container that
        /// carries the tooltip. With the default order the output is container, help text, then
        /// message; the before-input switch moves the message to the front. The inline switch
        /// leaves the message out.
        /// </summary>
        public static string RenderRadioButtonTrueFalse(HtmlHelper<TModel> html, BootstrapRadioButtonTrueFalseModel model)
        {
            var setValidationMessageInline = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"] != null && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"];
            var setValidationMessageBeforeInput = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"] != null && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"];
            var format = !setValidationMessageBeforeInput ? "{0}{1}{2}" : "{2}{0}{1}";

            var container = new TagBuilder("div");
            container.MergeHtmlAttributes(model.htmlAttributesInputsContainer);
            container.AddCssClass("container-radio-true-false");
            container.AddCssStyle("display", "inline-block");
            if (VersionSpecific.Version == 2) container.AddCssStyle("margin-top", "4px");

            var tooltip = BootstrapHelper.CheckTooltipAttribute(model.metadata);
            if (tooltip != null)
            {
                container.MergeHtmlAttributes(tooltip.ToDictionary());
            }

            var fullHtmlFieldName = html.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(model.htmlFieldName);

            var isTrue = false;
            var isFalse = false;

            // Both options stay unchecked when the model is null. Otherwise the string forms are
            // compared, and any value that differs from inputTrueValue checks the false option.
            // For example, inputTrueValue true with a model of false compares "True" with "False"
            // and checks the false radio.
            if (model.metadata.Model != null)
            {
                isTrue = model.inputTrueValue.ToString() == model.metadata.Model.ToString();
                isFalse = model.inputTrueValue.ToString() != model.metadata.Model.ToString();
            }

            // Each radio's value is the lower-cased string of its configured value, so the boolean
            // true is posted as "true". Its id defaults to the formatted full field name plus
            // "_t", or "_f" below, unless the caller's attributes already contain an id.
            var inputTrue = RenderLabel(html, new BootstrapLabelModel
            {
                htmlFieldName = model.htmlFieldName,
                labelText = model.labelTrueText,
                metadata = model.metadata,
                htmlAttributes = model.htmlAttributesLabelTrue,
                showRequiredStar = false,

                innerInputType = BootstrapInputType.Radio,
                innerInputModel = new BootstrapRadioButtonModel
                {
                    htmlFieldName = model.htmlFieldName,
                    value = model.inputTrueValue.ToString().ToLower(),
                    metadata = model.metadata,
                    isChecked = isTrue,
                    htmlAttributes = model.htmlAttributesInputTrue.AddIfNotExist("id", fullHtmlFieldName.FormatForMvcInputId() + "_t")
                }
            });

            var inputFalse = RenderLabel(html, new BootstrapLabelModel
            {
                htmlFieldName = model.htmlFieldName,
                labelText = model.labelFalseText,
                metadata = model.metadata,
                htmlAttributes = model.htmlAttributesLabelFalse,
                showRequiredStar = false,

                innerInputType = BootstrapInputType.Radio,
                innerInputModel = new BootstrapRadioButtonModel
                {
                    htmlFieldName = model.htmlFieldName,
                    value = model.inputFalseValue.ToString().ToLower(),
                    metadata = model.metadata,
                    isChecked = isFalse,
                    htmlAttributes = model.htmlAttributesInputFalse.AddIfNotExist("id", fullHtmlFieldName.FormatForMvcInputId() + "_f")
                }
            });

            var helpText = model.helpText != null ? model.helpText.ToHtmlString() : string.Empty;

            var validationMessage = !setValidationMessageInline ? RenderValidationMessage(html, model.displayValidationMessage, model.htmlFieldName, model.validationMessageStyle) : string.Empty;

            container.InnerHtml = inputTrue + inputFalse;

            return string.Format(format, container, helpText, validationMessage);
        }

        public static string RenderTextArea(HtmlHelper<TModel> html, BootstrapTextAreaModel model)
        {
            var setValidationMessageInline = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"] != null && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"];
            var setValidationMessageBeforeInput = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"] != null && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"];
            var format = !setValidationMessageBeforeInput ? "{0}{1}{2}" : "{2}{0}{1}";

            // The placeholder switch is read from the view's own ViewData, while the two message
            // switches above come from the controller's ViewData. An explicit placeholder always
            // wins, and the metadata-derived one is used only when none is given and the switch is
            // on.
            var alwaysIncludePlaceholder = html.ViewData["BMVC.Globals.AlwaysIncludePlaceholder"] != null && (bool)html.ViewData["BMVC.Globals.AlwaysIncludePlaceholder"];

            if (!string.IsNullOrEmpty(model.placeholder))
            {
                model.htmlAttributes.AddOrReplace("placeholder", model.placeholder);
            }
            else if (alwaysIncludePlaceholder)
            {
                model.htmlAttributes.AddOrReplace("placeholder", BootstrapHelper.GetPlaceholderFromMetadata(model.htmlFieldName, model.metadata));
            }

            model.htmlAttributes.MergeHtmlAttributes(html.GetUnobtrusiveValidationAttributes(model.htmlFieldName, model.metadata));

            if (!string.IsNullOrEmpty(model.id)) model.htmlAttributes.AddOrReplace("id", model.id);


            if (VersionSpecific.Version == 3) model.htmlAttributes.AddOrMergeCssClass("class", "form-control");

            var tooltip = BootstrapHelper.CheckTooltipAttribute(model.metadata);
            if (tooltip != null)
            {
                model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
            }

            var helpText = model.helpText != null ? model.helpText.ToHtmlString() : string.Empty;

            var validation = !setValidationMessageInline ? RenderValidationMessage(html, model.displayValidationMessage, model.htmlFieldName, model.validationMessageStyle) : string.Empty;

            // The model's rows, columns and value are passed straight to MVC's TextArea, and the
            // formatted attributes are applied with it.
            return string.Format(format, html.TextArea(model.htmlFieldName, model.value, model.rows, model.columns, model.htmlAttributes.FormatHtmlAttributes()).ToHtmlString(), helpText, validation);
        }

        /// <summary>
        /// Renders a text or password input. Attributes are merged in this order: validation, id,
        /// tooltip, type-ahead, placeholder, size class, then form-control for Bootstrap 3. Unlike
        /// the file and text area renderers, both message switches are read from the view's
        /// ViewData. The format string is passed to AccountForAppendPrepend with the prepend and
        /// append HTML before the input, help text and message are substituted into it.
        /// </summary>
        public static string RenderTextBox(HtmlHelper<TModel> html, BootstrapTextBoxModel model, bool isPassword = false)
        {
            var setValidationMessageInline = html.ViewData["BMVC.Globals.SetValidationMessageInline"] != null && (bool)html.ViewData["BMVC.Globals.SetValidationMessageInline"];
            var setValidationMessageBeforeInput = html.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"] != null && (bool)html.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"];
            var format = !setValidationMessageBeforeInput ? "{0}{1}{2}" : "{2}{0}{1}";

            model.htmlAttributes.MergeHtmlAttributes(html.GetUnobtrusiveValidationAttributes(model.htmlFieldName, model.metadata));

            if (!string.IsNullOrEmpty(model.id)) model.htmlAttributes.AddOrReplace("id", model.id);

            var tooltip = BootstrapHelper.CheckTooltipAttribute(model.metadata);
            if (tooltip != null)
            {
                model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
            }
            if (model.TypeAhead != null) model.htmlAttributes.MergeHtmlAttributes(model.TypeAhead.ToDictionary(html));

            var alwaysIncludePlaceholder = html.ViewData["BMVC.Globals.AlwaysIncludePlaceholder"] != null && (bool)html.ViewData["BMVC.Globals.AlwaysIncludePlaceholder"];

            if (!string.IsNullOrEmpty(model.placeholder))
            {
                model.htmlAttributes.AddOrReplace("placeholder", model.placeholder);
            }
            else if (alwaysIncludePlaceholder)
            {
                model.htmlAttributes.AddOrReplace("placeholder", BootstrapHelper.GetPlaceholderFromMetadata(model.htmlFieldName, model.metadata));
            }

            // The size class comes from GetClassForInputSize for model.size and is merged into the
            // existing classes.
            model.htmlAttributes.AddOrMergeCssClass("class", BootstrapHelper.GetClassForInputSize(html, model.size));

            if (VersionSpecific.Version == 3) model.htmlAttributes.AddOrMergeCssClass("class", "form-control");

            #region Render Input String

            // In MVC, it seems that for input element, ViewData is only honored when the inputString's value is empty.

            object viewDataObject;
            // Any ViewData entry named after the field is removed for the duration of the helper
            // call, so the explicitly passed value is what appears. The entry is put back right
            // afterwards so later code still sees it. A null model.value is passed as an empty
            // string.
            var entryExists = html.ViewData.TryGetValue(model.htmlFieldName, out viewDataObject);

            if (entryExists) html.ViewData.Remove(model.htmlFieldName);

            var inputString = string.Empty;

            if (!isPassword)
            {
                inputString = html.TextBox(model.htmlFieldName, model.value ?? string.Empty, model.format, model.htmlAttributes.FormatHtmlAttributes()).ToHtmlString();
            }
            else
            {
                // The password input is always rendered with a null value, so nothing typed
                // earlier is echoed back.
                inputString = html.Password(model.htmlFieldName, null,
                    model.htmlAttributes.FormatHtmlAttributes()).ToHtmlString();
            }

            if (entryExists) html.ViewData.Add(model.htmlFieldName, viewDataObject);

            #endregion

            format = BootstrapHelper.AccountForAppendPrepend(html, format, model.prependHtml, model.appendHtml);

            var helpText = model.helpText == null ? string.Empty : model.helpText.ToHtmlString();
            var validation = !setValidationMessageInline ? RenderValidationMessage(html, model.displayValidationMessage, model.htmlFieldName, model.validationMessageStyle) : string.Empty;
            // Wrapping in MvcHtmlString and calling ToString returns the same formatted string
            // unchanged.
            return MvcHtmlString.Create(string.Format(format, inputString, helpText, validation)).ToString();
        }

        /// <summary>
        /// Returns the field's validation message markup, or an empty string when it is not shown.
        /// An explicit displayValidationMessage wins; when it is null, the controller's
        /// ShowValidationMessage global decides; when both are missing the result is false. For
        /// example, a null argument with the global set to true shows the message. Bootstrap 3 uses
        /// MVC's markup directly, while other versions wrap it in BootstrapHelpText with the given
        /// style.
        /// </summary>
        public static string RenderValidationMessage(HtmlHelper<TModel> html, bool? displayValidationMessage, string htmlFieldName, HelpTextStyle validationMessageStyle)
        {
            var validation = "";
            var showValidationMessage = displayValidationMessage ?? (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? false;

            if (showValidationMessage && html.ValidationMessage(htmlFieldName) != null)
            {
                var sValidation = html.ValidationMessage(htmlFieldName).ToHtmlString();
                validation = VersionSpecific.Version == 3 ? sValidation : new BootstrapHelpText(sValidation, validationMessageStyle).ToHtmlString();
            }

            return validation;
        }
    }
}
