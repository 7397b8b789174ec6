/*
 * Builds the HTML for a labeled Bootstrap form group from an input model, a label model inherited
 * from the base class, and a control group model shared with the renderers. The constructor copies
 * the four breakpoint label widths from the control group model into the label model, and the
 * internal width setters then write each change to both. ToHtmlString turns the form type and
 * those widths into a label CSS class, merges it into the label's attributes for most input types,
 * and hands all three models to the matching Renderer method. ToString returns the same markup.
 */
using System;
using System.ComponentModel;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Labeled control-group variant of the labeled input; what it adds is the control group model
    /// and per-breakpoint label widths.
    /// </summary>
    public class BootstrapControlGroupLabeled<TModel> : BootstrapInputLabeled<TModel>
    {
        /// <summary>
        /// Passed to every renderer call; the width setters write here as well as to the label
        /// model, so both describe the same label widths.
        /// </summary>
        private readonly BootstrapControlGroupModel _controlGroupModel;

        public BootstrapControlGroupLabeled(HtmlHelper<TModel> html, object inputModel, BootstrapInputType inputType, BootstrapControlGroupModel controlGroupModel)
            : base(html, inputModel, inputType)
        {
            _controlGroupModel = controlGroupModel;

            // Label widths start from the control group's values; later changes made directly on
            // the control group model do not reach the label model, only those made through the
            // width setters do.
            _labelModel.widthXs = controlGroupModel.labelXs;
            _labelModel.widthSm = controlGroupModel.labelSm;
            _labelModel.widthMd = controlGroupModel.labelMd;
            _labelModel.widthLg = controlGroupModel.labelLg;
        }

        /// <summary>
        /// The CSS class is built from the label model's widths, while the renderers also receive
        /// the control group model, so each setter writes both to keep them equal.
        /// </summary>
        internal void WidthXs(int width)
        {
            _labelModel.widthXs = width;
            _controlGroupModel.labelXs = width;
        }

        internal void WidthSm(int width)
        {
            _labelModel.widthSm = width;
            _controlGroupModel.labelSm = width;
        }

        internal void WidthMd(int width)
        {
            _labelModel.widthMd = width;
            _controlGroupModel.labelMd = width;
        }

        internal void WidthLg(int width)
        {
            _labelModel.widthLg = width;
            _controlGroupModel.labelLg = width;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToHtmlString()
        {
            // Computed once before the switch from the form type and the label model's current
            // widths, so width setters take effect only if called before rendering.
            string css = VersionSpecific.ControlLabel(_controlGroupModel.formType, _labelModel.widthXs, _labelModel.widthSm, _labelModel.widthMd, _labelModel.widthLg);
            // Built from the same view context, view data container and routes as the HtmlHelper;
            // only the two action link cases use it.
            var ajaxHelper = new AjaxHelper(html.ViewContext, html.ViewDataContainer, html.RouteCollection);
            var renderedControlGroup = string.Empty;
            
            switch (_inputType)
            {
                // An unset input type yields null rather than markup; an input type that matches
                // no case leaves the result as the empty string set above.
                case BootstrapInputType._NotSet:
                    return null;
                case BootstrapInputType.TextBox:
                    // The width class is merged into any class the label already carries, not
                    // substituted for it.
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupTextBox(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.Password:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupPassword(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.File:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupFile(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
                // Checkbox groups get no width class on the label; the label model goes to the
                // renderer unchanged.
                case BootstrapInputType.CheckBox:
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupCheckBox(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.Radio:
                    // The radio case also skips the width class and instead gives the label the
                    // inner input type and model, so the renderer can build the radio input from
                    // the label model.
                    _labelModel.innerInputType = BootstrapInputType.Radio;
                    _labelModel.innerInputModel = _inputModel;
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupRadioButton(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.RadioTrueFalse:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupRadioButtonTrueFalse(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.DropDownList:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    // Drop-down and list box share one renderer; the explicit input type argument
                    // tells it which select element to produce.
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupSelectElement(html, _inputModel, _labelModel, BootstrapInputType.DropDownList, _controlGroupModel);
                    break;
                case BootstrapInputType.ListBox:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupSelectElement(html, _inputModel, _labelModel, BootstrapInputType.ListBox, _controlGroupModel);
                    break;
                case BootstrapInputType.TextArea:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupTextArea(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.Custom:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    // Custom groups take their label text from the input model, and use the
                    // input's label metadata when set, falling back to its general metadata when
                    // that is null.
                    _labelModel.labelText = _inputModel.labelString;
                    _labelModel.metadata = _inputModel.labelMetadata ?? _inputModel.metadata;
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupCustom(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.DisplayText:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupDisplayText(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.Display:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupDisplay(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.Editor:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupEditor(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.Link:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupLink(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.ActionLink:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    // Action link variants need the AjaxHelper in addition to the HtmlHelper, so
                    // it is passed alongside the models.
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupActionLink(html, ajaxHelper, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.ActionLinkButton:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupActionLinkButton(html, ajaxHelper, _inputModel, _labelModel, _controlGroupModel);
                    break;
                case BootstrapInputType.Text:
                    _labelModel.htmlAttributes.AddOrMergeCssClass("class", css);
                    renderedControlGroup = Renderer<TModel>.RenderControlGroupText(html, _inputModel, _labelModel, _controlGroupModel);
                    break;
            }

            return renderedControlGroup;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            // Writing this object out in a view as a string yields the rendered group, or an empty
            // string when the render result is null.
            return ToHtmlString();
        }

        /// <summary>
        /// Equals, GetHashCode and GetType only delegate to the base behavior; they exist to carry
        /// the attribute that hides them from editor member lists.
        /// </summary>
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
