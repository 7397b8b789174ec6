/*
 * Renders a labeled Bootstrap form group whose input is a list built from a source collection with
 * value and text types. The constructor copies the group's label widths onto the label model and
 * adds the control-label class for the form type. ToHtmlString then renders the input list, the
 * label and the validation message, and passes all three to BootstrapControlGroup for the final
 * markup.
 */
using System;
using System.ComponentModel;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.TypeExtensions;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.Controls
{
	public class BootstrapControlGroupInputListLabeled<TModel, TSource, SValue, SText> : BootstrapInputLabeled<TModel>
	{
		private readonly BootstrapControlGroupModel _controlGroupModel;

		public BootstrapControlGroupInputListLabeled(HtmlHelper<TModel> html, object inputModel, BootstrapInputType inputType, BootstrapControlGroupModel controlGroupModel) : base(html, inputModel, inputType)
		{
			_controlGroupModel = controlGroupModel;

			// The label widths come from the group model. They are set before the class line below
			// because the class is computed from these widths.
			_labelModel.widthXs = controlGroupModel.labelXs;
			_labelModel.widthSm = controlGroupModel.labelSm;
			_labelModel.widthMd = controlGroupModel.labelMd;
			_labelModel.widthLg = controlGroupModel.labelLg;

			_labelModel.htmlAttributes = _labelModel.htmlAttributes.AddOrMergeCssClass("class", VersionSpecific.ControlLabel(_controlGroupModel.formType, _labelModel.widthXs, _labelModel.widthSm, _labelModel.widthMd, _labelModel.widthLg));
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string ToHtmlString()
		{
			// Without a field name there is nothing to bind or validate, so null is returned
			// instead of markup.
			if (string.IsNullOrEmpty(_inputModel.htmlFieldName))
			{
				return null;
			}

			string inputHtml = Renderers.RendererList<TModel, TSource, SValue, SText>.RenderInputList(html, _inputModel);
			string labelHtml = Renderers.Renderer<TModel>.RenderLabel(html, _labelModel);

			// The validation message is rendered from the input model's own display and style
			// settings, and the group uses the textboxLike type.
			return new BootstrapControlGroup(html, inputHtml, labelHtml, Renderers.Renderer<TModel>.RenderValidationMessage(html, _inputModel.displayValidationMessage, _inputModel.htmlFieldName, _inputModel.validationMessageStyle), ControlGroupType.textboxLike, _controlGroupModel).ToHtmlString();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override string ToString()
		{
			return ToHtmlString();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool Equals(object obj)
		{
			return base.Equals(obj);
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public new Type GetType()
		{
			return base.GetType();
		}
	}
}
