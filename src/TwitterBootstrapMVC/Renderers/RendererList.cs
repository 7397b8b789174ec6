/*
 * Turns a bound collection into a list of rendered inputs by compiling the model's selector
 * expressions once and evaluating them for each item to get value, text, attributes and checked or
 * disabled state. RenderInputList builds every item and the surrounding container through
 * Renderer<TModel>. RenderControlGroupInputList calls it, then wraps the result with a label and a
 * validation message in a BootstrapControlGroup. The field's ModelState validity decides the
 * group's error state.
 */
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Renderers
{
	internal static class RendererList<TModel, TSource, SValue, SText>
	{
		/// <summary>
		/// Builds the input list, label and validation message separately, then passes all three to
		/// one control group so they render together.
		/// </summary>
		public static string RenderControlGroupInputList(HtmlHelper<TModel> html, BootstrapInputListModel<TModel, TSource, SValue, SText> inputModel, BootstrapLabelModel labelModel, BootstrapControlGroupModel controlGroupModel)
		{

			var inputString = RenderInputList(html, inputModel);
			var labelString = Renderer<TModel>.RenderLabel(html, labelModel);
			var validationMessageString = Renderer<TModel>.RenderValidationMessage(html, inputModel.displayValidationMessage, inputModel.htmlFieldName, inputModel.validationMessageStyle);

            bool isValid = true;
            if (inputModel != null)
            {
                // Validity is looked up by htmlFieldName in ModelState, so the group reflects
                // errors posted for that field.
                isValid = html.ViewData.ModelState.IsValidField(inputModel.htmlFieldName);
            }

			// The group is built as textboxLike, whatever input type the list uses.
			var controlGroup = new BootstrapControlGroup(html, inputString, labelString, validationMessageString, ControlGroupType.textboxLike, controlGroupModel, isValid);

			return controlGroup.ToHtmlString();
		}


		/// <summary>
		/// Returns null, so nothing renders, when there is no source data.
		/// </summary>
		public static string RenderInputList(HtmlHelper<TModel> html, BootstrapInputListModel<TModel, TSource, SValue, SText> model)
		{
			if (model.sourceData == null)
				return null;

            // Each expression is compiled once, before the loop, instead of once per item; every
            // optional expression that is absent leaves a null delegate.
            var valueCompiled = model.valueExpression.Compile();
            var textCompiled = model.textExpression.Compile();
            var inputHtmlAttributesCompiled = model.inputHtmlAttributesExpression != null ? model.inputHtmlAttributesExpression.Compile() : null;
            var labelHtmlAttributesCompiled = model.labelHtmlAttributesExpression != null ? model.labelHtmlAttributesExpression.Compile() : null;
            var checkedValueExpressionCompiled = model.checkedValueExpression != null ? model.checkedValueExpression.Compile() : null;
            var disabledValueExpressionCompiled = model.disabledValueExpression != null ? model.disabledValueExpression.Compile() : null;

            var inputList = new List<string>();
            // Zero-based position passed to each item, so the third item gets 2.
            int i = 0;
            foreach (var item in model.sourceData)
            {
                // ToString is called on the selected value and text, so a null result throws
                // NullReferenceException.
                var inputValue = valueCompiled(item).ToString();
                var inputText = textCompiled(item).ToString();

                // Per-item attributes start from the item selector, or an empty dictionary, and
                // then have the shared commonInputHtmlAttributes merged in.
                var inputHtmlAttributes = inputHtmlAttributesCompiled != null ? inputHtmlAttributesCompiled(item).ToDictionary() : new Dictionary<string, object>();
                inputHtmlAttributes.MergeHtmlAttributes(model.commonInputHtmlAttributes);
                var labelHtmlAttributes = labelHtmlAttributesCompiled != null ? labelHtmlAttributesCompiled(item) : null;

                // The && short-circuit skips calling a null delegate, so without an expression
                // every item is unchecked and enabled.
                var inputIsChecked = checkedValueExpressionCompiled != null && checkedValueExpressionCompiled(item);
                var inputIsDisabled = disabledValueExpressionCompiled != null && disabledValueExpressionCompiled(item);


                // All per-item data and the model's layout flags go to the item renderer, and the
                // resulting HTML is appended in source order.
                inputList.Add(Renderer<TModel>.RenderInputListItem(html, model.inputType, model.htmlFieldName, model.metadata, i, inputValue, inputText, inputHtmlAttributes, labelHtmlAttributes.ToDictionary(), inputIsChecked, inputIsDisabled, model.displayInlineBlock, model.labelPositionedLeft, model.asButtonGroup, model.asButtonGroupStyle));
                i++;
            }

            // The container class is added to the model's own containerHtmlAttributes collection,
            // and only when containerCssClass is non-empty.
            if (!string.IsNullOrEmpty(model.containerCssClass))
                model.containerHtmlAttributes.AddOrMergeCssClass("class", model.containerCssClass);

			// An empty but non-null source still reaches this call with an empty list, unlike a
			// null source, which returns null earlier.
			return Renderer<TModel>.RenderInputListContainer(html, model.htmlFieldName, inputList, model.numberOfColumns, model.displayInColumnsCondition, model.columnPixelWidth, model.displayInlineBlock, model.displayValidationMessage, model.validationMessageStyle, model.isOverflow, model.overflowWidth, model.overflowHeight, model.containerHtmlAttributes);
		}
	}
}
