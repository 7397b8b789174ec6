using System.ComponentModel;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Text area wrapped in a form group; the label widths and form type come from the shared
    /// control group model.
    /// </summary>
    public class BootstrapControlGroupTextArea<TModel> : IHtmlString
    {
        protected HtmlHelper<TModel> html;
        internal BootstrapTextAreaModel _model = new BootstrapTextAreaModel();
        internal BootstrapControlGroupModel _controlGroupModel;

        /// <summary>
        /// The value stays null, so MVC takes it from ModelState or the model.
        /// </summary>
        public BootstrapControlGroupTextArea(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel)
        {
            this.html = html;
            _model.htmlFieldName = htmlFieldName;
            _model.metadata = metadata;
            // The page-wide switch in the controller's ViewData; a missing key shows the message.
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;
            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupLabeled<TModel> Label()
        {
            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.TextArea, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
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

            return Renderer<TModel>.RenderControlGroupTextArea(html, _model, labelModel, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return ToHtmlString();
        }
    }
}
