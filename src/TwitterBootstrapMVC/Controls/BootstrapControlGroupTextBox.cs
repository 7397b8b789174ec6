/*
 * Renders a text box inside a form group. Input settings come through the shared text box base
 * class. This class adds the group model, which holds the form type and label widths shared by the
 * whole form, and builds the label's class from them at render time.
 */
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
    /// Text input wrapped in a form group; the label widths and form type come from the shared
    /// control group model.
    /// </summary>
    public class BootstrapControlGroupTextBox<TModel> : BootstrapTextBoxBase<TModel, BootstrapControlGroupTextBox<TModel>>
    {
        internal BootstrapControlGroupModel _controlGroupModel;

        public BootstrapControlGroupTextBox(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel)
            : base(html, htmlFieldName, metadata)
        {
            // The page-wide switch in the controller's ViewData; a missing key shows the message.
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;
            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupLabeled<TModel> Label()
        {
            // Hands over the same model, so settings made before Label() carry into the labeled
            // builder.
            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.TextBox, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToHtmlString()
        {
            // Built fresh on every render from the group model, so the label follows the form's
            // current widths.
            var labelModel = new BootstrapLabelModel
            {
                htmlFieldName = _model.htmlFieldName,
                metadata = _model.metadata,
                widthXs = _controlGroupModel.labelXs,
                widthSm = _controlGroupModel.labelSm,
                widthMd = _controlGroupModel.labelMd,
                widthLg = _controlGroupModel.labelLg,
                htmlAttributes = new { @class = VersionSpecific.ControlLabel(_controlGroupModel.formType, _controlGroupModel.labelXs, _controlGroupModel.labelSm, _controlGroupModel.labelMd, _controlGroupModel.labelLg) }.ToDictionary()
            };

            return Renderer<TModel>.RenderControlGroupTextBox(html, _model, labelModel, _controlGroupModel);
        }
    }
}
