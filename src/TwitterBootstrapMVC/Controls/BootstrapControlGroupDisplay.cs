/*
 * Renders a model value through MVC's display-template mechanism, wrapped in a Bootstrap control
 * group with a label. The constructor stores the expression and its metadata. Optional setters add
 * a template name, an HTML field name and extra view data. Label() and ToHtmlString() both work
 * from this one display model together with the group's width settings.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Linq.Expressions;
using System.Web.Mvc;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.ControlInterfaces;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.Controls
{
    public class BootstrapControlGroupDisplay<TModel> : IHtmlString
    {
        private readonly HtmlHelper<TModel> html;

        private readonly BootstrapControlGroupModel _controlGroupModel;

        /// <summary>
        /// Starts empty. Each setter overwrites a single field, so repeated calls keep only the
        /// last value.
        /// </summary>
        private BootstrapDisplayModel _model = new BootstrapDisplayModel();

        public BootstrapControlGroupDisplay(HtmlHelper<TModel> html, string expression, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel)
        {
            this.html = html;
            // The expression is kept apart from htmlFieldName. The label's field name stays null
            // unless HtmlFieldName() is called.
            _model.expression = expression;
            _model.metadata = metadata;

            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupDisplay<TModel> TemplateName(string templateName)
        {
            _model.templateName = templateName;
            return this;
        }

        public BootstrapControlGroupDisplay<TModel> HtmlFieldName(string htmlFieldName)
        {
            _model.htmlFieldName = htmlFieldName;
            return this;
        }

        public BootstrapControlGroupDisplay<TModel> AdditionalViewData(object additionalViewData)
        {
            // Stored as given and passed on to the renderer with the rest of the model.
            _model.additionalViewData = additionalViewData;
            return this;
        }

        public IBootstrapLabel Label()
        {
            // The labeled wrapper shares this model, so template and view-data settings made
            // earlier still apply. The return type exposes only the IBootstrapLabel surface.
            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.Display, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            // The label uses the stored metadata and the group widths. showRequiredStar is false
            // because the field is read-only output.
            var labelModel = new BootstrapLabelModel
            {
                htmlFieldName = _model.htmlFieldName,
                metadata = _model.metadata,
                widthXs = _controlGroupModel.labelXs,
                widthSm = _controlGroupModel.labelSm,
                widthMd = _controlGroupModel.labelMd,
                widthLg = _controlGroupModel.labelLg,
                showRequiredStar = false,
                htmlAttributes = new { @class = VersionSpecific.ControlLabel(_controlGroupModel.formType, _controlGroupModel.labelXs, _controlGroupModel.labelSm, _controlGroupModel.labelMd, _controlGroupModel.labelLg) }.ToDictionary()
            };

            return Renderer<TModel>.RenderControlGroupDisplay(html, _model, labelModel, _controlGroupModel);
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
