/*
 * Renders a check-box or radio list built from an enum inside a form group, together with its
 * label. The base constructor starts the label model from the input model's field name and
 * metadata. This constructor then adds the group's four widths and the control-label class.
 * ToHtmlString hands the input, label and group models to the renderer.
 */
using System.ComponentModel;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Enum input list in a form group with its label; the label widths come from the group.
    /// </summary>
    public class BootstrapControlGroupInputListFromEnumLabeled<TModel> : BootstrapInputLabeled<TModel>
    {
        private readonly BootstrapControlGroupModel _controlGroupModel;

        /// <summary>
        /// The base receives the input type from inputModel.inputType, so the list and the label
        /// use the same type.
        /// </summary>
        public BootstrapControlGroupInputListFromEnumLabeled(HtmlHelper<TModel> html, BootstrapInputListFromEnumModel inputModel, BootstrapControlGroupModel controlGroupModel)
            : base(html, inputModel, inputModel.inputType)
        {
            // The group's widths and form type are read only here, so later changes to them do not
            // reach the label.
            _controlGroupModel = controlGroupModel;

            _labelModel.widthXs = controlGroupModel.labelXs;
            _labelModel.widthSm = controlGroupModel.labelSm;
            _labelModel.widthMd = controlGroupModel.labelMd;
            _labelModel.widthLg = controlGroupModel.labelLg;

            // The widths are copied first: the control-label class is computed from them.
            _labelModel.htmlAttributes = _labelModel.htmlAttributes.AddOrMergeCssClass("class", VersionSpecific.ControlLabel(_controlGroupModel.formType, _labelModel.widthXs, _labelModel.widthSm, _labelModel.widthMd, _labelModel.widthLg));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToHtmlString()
        {
            // The models are read when this is called, so setting changes made before output still
            // take effect.
            return Renderer<TModel>.RenderControlGroupInputListFromEnum(html, _inputModel, _labelModel, _controlGroupModel);
        }
    }
}
