/*
 * Renders an enum-driven list of checkboxes or radio buttons inside a Bootstrap control group,
 * with a label. The base constructor fills the shared list model, and this class adds the global
 * validation-message setting and keeps the control-group model. Label() passes both models to a
 * labeled variant. ToHtmlString builds a label model from the control-group widths and hands
 * everything to the control-group renderer.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Represents a list of checkboxes or radio buttons depending on the InputType given.
    /// </summary>
    /// <typeparam name="TModel">The type of the model.</typeparam>
    public class BootstrapControlGroupInputListFromEnum<TModel> : BootstrapInputListFromEnumBase<TModel, BootstrapControlGroupInputListFromEnum<TModel>>
    {
        private readonly BootstrapControlGroupModel _controlGroupModel;

        public BootstrapControlGroupInputListFromEnum(
                    HtmlHelper<TModel> html,
                    string htmlFieldName,
                    ModelMetadata metadata,
                    BootstrapInputType inputType,
                    Type enumType,
                    BootstrapControlGroupModel controlGroupModel)
            : base(html, htmlFieldName, metadata, inputType, enumType)
        {
            // This runs after the base constructor, so it replaces the model's initial value, and
            // a later ShowValidationMessage call can still change it. When the ViewData key is
            // absent the value is null and ?? falls back to true; a stored value that is not a
            // bool makes the cast throw.
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;
            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupInputListFromEnumLabeled<TModel> Label()
        {
            return new BootstrapControlGroupInputListFromEnumLabeled<TModel>(html, _model, _controlGroupModel);
        }

        #region ToHtmlString

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToHtmlString()
        {
            // The label's widths and its CSS class both come from the control-group model. The
            // class string is chosen by VersionSpecific.ControlLabel from the form type and the
            // four widths.
            var labelModel = new BootstrapLabelModel()
            {
                htmlFieldName = _model.htmlFieldName,
                metadata = _model.metadata,
                widthXs = _controlGroupModel.labelXs,
                widthSm = _controlGroupModel.labelSm,
                widthMd = _controlGroupModel.labelMd,
                widthLg = _controlGroupModel.labelLg,
                htmlAttributes = new
                {
                    @class = VersionSpecific.ControlLabel(
                                    _controlGroupModel.formType,
                                    _controlGroupModel.labelXs,
                                    _controlGroupModel.labelSm,
                                    _controlGroupModel.labelMd,
                                    _controlGroupModel.labelLg)
                }.ToDictionary()
            };

            // Replaces the base rendering path (RenderInputListFromEnum) so the list is wrapped
            // with the label and the control-group markup.
            return Renderers.Renderer<TModel>.RenderControlGroupInputListFromEnum(html, _model, labelModel, _controlGroupModel);
        }

        #endregion
    }
}
