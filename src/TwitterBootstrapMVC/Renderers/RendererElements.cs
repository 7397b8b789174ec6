using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Mvc;
using System.Web.Mvc.Html;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Renderers
{
    internal static partial class Renderer<TModel>
    {
        public static string RenderLabel(HtmlHelper<TModel> html, BootstrapLabelModel model)
        {
            // The label points at the id MVC gives the input: the full field name in id form.
            var fullHtmlFieldName = html.ViewContext.ViewData.TemplateInfo.GetFullHtmlFieldName(model.htmlFieldName);
            var id = fullHtmlFieldName.FormatForMvcInputId();

            // An explicit text wins, "" included; otherwise the metadata text as MVC's LabelFor
            // takes it.
            var labelText = model.labelText;
            if (labelText == null)
            {
                if (model.metadata != null) labelText = model.metadata.DisplayName ?? model.metadata.PropertyName;
                if (labelText == null) labelText = (model.htmlFieldName ?? string.Empty).Split('.').Last();
            }

            // A radio or check box is rendered inside its label. Its own id, when it has one, is
            // the target of "for", or a click on the text would not reach it.
            string input = null;
            IDictionary<string, object> inputAttributes = null;
            switch (model.innerInputType)
            {
                case BootstrapInputType.Radio:
                    var radioModel = (BootstrapRadioButtonModel)model.innerInputModel;
                    input = RenderRadioButton(html, radioModel);
                    inputAttributes = radioModel.htmlAttributes;
                    break;
                case BootstrapInputType.CheckBox:
                    var checkBoxModel = (BootstrapCheckBoxModel)model.innerInputModel;
                    input = RenderCheckBox(html, checkBoxModel);
                    inputAttributes = checkBoxModel.htmlAttributes;
                    break;
                default:
                    // List items come rendered; their ids carry the item's index.
                    if (model.innerInput != null)
                    {
                        input = model.innerInput.ToHtmlString();
                        id = id + "_" + model.index;
                    }
                    break;
            }

            object inputId;
            if (inputAttributes != null && inputAttributes.TryGetValue("id", out inputId) && inputId != null) id = inputId.ToString();

            var label = new TagBuilder("label");
            if (!string.IsNullOrEmpty(id)) label.Attributes.Add("for", id);
            label.MergeHtmlAttributes(model.htmlAttributes.FormatHtmlAttributes());

            var text = html.Encode(labelText);
            if (model.showRequiredStar && model.metadata != null && model.metadata.IsRequired) text += "<span class=\"required\">*</span>";

            // The input goes before the text, or after it when the label is positioned left.
            var innerHtml = text;
            if (input != null) innerHtml = model.positionedLeft ? text + " " + input : input + " " + text;

            label.InnerHtml = innerHtml + model.innerValidationMessage;

            return label.ToString(TagRenderMode.Normal);
        }

        public static string RenderSelectElement(HtmlHelper<TModel> html, BootstrapSelectElementModel model, BootstrapInputType inputType)
        {
            var setValidationMessageInline = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"] != null && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"];
            var setValidationMessageBeforeInput = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"] != null && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageBeforeInput"];
            var format = !setValidationMessageBeforeInput ? "{0}{1}{2}" : "{2}{0}{1}";

            model.htmlAttributes.MergeHtmlAttributes(html.GetUnobtrusiveValidationAttributes(model.htmlFieldName, model.metadata));

            if (!string.IsNullOrEmpty(model.id)) model.htmlAttributes.AddOrReplace("id", model.id);

            var tooltip = BootstrapHelper.CheckTooltipAttribute(model.metadata);
            if (tooltip != null)
            {
                model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
            }

            model.htmlAttributes.AddOrMergeCssClass("class", BootstrapHelper.GetClassForInputSize(html, model.size));

            if (VersionSpecific.Version == 3) model.htmlAttributes.AddOrMergeCssClass("class", "form-control");

            // Excluded enum members are dropped by name. A null list is passed on as null, and MVC
            // takes the items from ViewData.
            var items = model.selectList == null || model.ExcludeMembers == null
                ? model.selectList
                : model.selectList.Where(x => !model.ExcludeMembers.Any(e => e.ToString() == x.Value)).ToList();

            // MVC selects a posted value first, then the ViewData entry under the field name, then
            // the model's value. The selected value is put under the field name for the render,
            // so it overrides the model's value but not a posted one; the entry is restored after.
            var viewData = ((HtmlHelper)html).ViewData;
            object viewDataObject;
            var entryExists = viewData.TryGetValue(model.htmlFieldName, out viewDataObject);
            var selectedValueSet = items != null && model.selectedValue != null;
            if (selectedValueSet) viewData[model.htmlFieldName] = model.selectedValue;

            var inputString = inputType == BootstrapInputType.ListBox
                ? html.ListBox(model.htmlFieldName, items, model.htmlAttributes.FormatHtmlAttributes()).ToHtmlString()
                : html.DropDownList(model.htmlFieldName, items, model.optionLabel, model.htmlAttributes.FormatHtmlAttributes()).ToHtmlString();

            if (selectedValueSet)
            {
                if (entryExists) viewData[model.htmlFieldName] = viewDataObject;
                else viewData.Remove(model.htmlFieldName);
            }

            format = BootstrapHelper.AccountForAppendPrepend(html, format, model.prependHtml, model.appendHtml);

            var helpText = model.helpText == null ? string.Empty : model.helpText.ToHtmlString();
            var validation = !setValidationMessageInline ? RenderValidationMessage(html, model.displayValidationMessage, model.htmlFieldName, model.validationMessageStyle) : string.Empty;
            return string.Format(format, inputString, helpText, validation);
        }

        public static string RenderButton(HtmlHelper<TModel> html, BootstrapButtonModel model)
        {
            var formattedHtmlAttributes = Renderer.FormatButtonAttributes(html, model);

            if (!string.IsNullOrWhiteSpace(model.name))
                formattedHtmlAttributes.AddOrReplace("name", model.name);

            if (!string.IsNullOrEmpty(model.value))
                formattedHtmlAttributes.AddOrReplace("value", model.value);

            var button = new TagBuilder("button");
            button.MergeHtmlAttributes(formattedHtmlAttributes);
            button.MergeAttribute("type", model.type);

            string iconPrepend = string.Empty, iconAppend = string.Empty;
            if (model.iconPrepend != null)
                iconPrepend = model.iconPrepend.ToHtmlString();
            if (model.iconAppend != null)
                iconAppend = model.iconAppend.ToHtmlString();

            // Spaced as the link buttons: only between parts that exist.
            button.InnerHtml = iconPrepend + (!string.IsNullOrEmpty(iconPrepend) && (!string.IsNullOrEmpty(model.text) || !string.IsNullOrEmpty(iconAppend)) ? " " : "") + model.text + (!string.IsNullOrEmpty(iconAppend) && (!string.IsNullOrEmpty(model.text) || !string.IsNullOrEmpty(iconPrepend)) ? " " : "") + iconAppend;

            return button.ToString(TagRenderMode.Normal);
        }
    }
}
