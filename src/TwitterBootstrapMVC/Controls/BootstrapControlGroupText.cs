/*
 * Renders a fixed text inside a form group, using the same label widths and form type as the
 * group's shared model. The text sits in a BootstrapTextModel. Label() hands that model on to a
 * labeled builder, while ToHtmlString builds a label model of its own and passes both to the
 * renderer.
 */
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
    /// Static text in a form group, bound to no field: name and metadata stay null.
    /// </summary>
    public class BootstrapControlGroupText<TModel> : IHtmlString
    {
        private readonly HtmlHelper<TModel> html;
        internal BootstrapTextModel _model = new BootstrapTextModel();
        internal BootstrapControlGroupModel _controlGroupModel;

        public BootstrapControlGroupText(HtmlHelper<TModel> html, string text, BootstrapControlGroupModel controlGroupModel)
        {
            this.html = html;
            _model.Text = text;
            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupLabeled<TModel> Label()
        {
            // Passes the same text model, so the label builder renders the text set here; the
            // input type Text tells it which control to draw.
            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.Text, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            // The label's class is worked out from the form type and the four widths, the same way
            // as for the text box, so groups in one form line up.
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

            return Renderer<TModel>.RenderControlGroupText(html, _model, labelModel, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return ToHtmlString();
        }
    }
}
