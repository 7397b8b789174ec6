/*
 * Renders one editor inside a Bootstrap form group. The constructor puts the expression and
 * metadata into a display model and keeps the group's layout model beside it. The fluent setters
 * add a template name, a field name and extra view data to that display model. ToHtmlString builds
 * a label model from the group's form type and column widths, then passes the display model, label
 * model and group model to Renderer.RenderControlGroupEditor. Label() instead hands the same
 * display and group models to a labeled wrapper.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.ControlInterfaces;
using TwitterBootstrapMVC.TypeExtensions;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.Controls
{
    public class BootstrapControlGroupEditor<TModel> : IHtmlString
    {
        private readonly HtmlHelper<TModel> html;
        private readonly BootstrapControlGroupModel _controlGroupModel;

        /// <summary>
        /// Created at field initialisation, so the setters can be called in any order before
        /// rendering without a null check.
        /// </summary>
        private BootstrapDisplayModel _model = new BootstrapDisplayModel();

        public BootstrapControlGroupEditor(HtmlHelper<TModel> html, string expression, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel)
        {
            this.html = html;

            this._model.expression = expression;
            this._model.metadata = metadata;

            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupEditor<TModel> TemplateName(string templateName)
        {
            this._model.templateName = templateName;

            return this;
        }

        /// <summary>
        /// Render editor using expression that will be rendered onto element name.
        /// </summary>
        /// <param name="htmlFieldName">Expression to be rendered onto element name.</param>
        public BootstrapControlGroupEditor<TModel> HtmlFieldName(string htmlFieldName)
        {
            this._model.htmlFieldName = htmlFieldName;

            return this;
        }

        /// <summary>
        /// Sets additional view data.
        /// </summary>
        /// <param name="additionalViewData">Additional view data.</param>
        public BootstrapControlGroupEditor<TModel> AdditionalViewData(object additionalViewData)
        {
            _model.additionalViewData = additionalViewData;

            return this;
        }

        public IBootstrapLabel Label()
        {
            // The wrapper gets this editor's display model and group model with input type Editor,
            // so template name, field name and view data set before this call are part of what it
            // renders.
            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.Editor, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {                
            // The label's CSS class comes from VersionSpecific.ControlLabel with the form type and
            // the four label widths. The same four widths are also copied onto the label model as
            // separate values.
            var labelModel = new BootstrapLabelModel
            {
                htmlFieldName = this._model.htmlFieldName,
                metadata = this._model.metadata,
                htmlAttributes = new { @class = VersionSpecific.ControlLabel(
                    _controlGroupModel.formType,
                    _controlGroupModel.labelXs,
                    _controlGroupModel.labelSm,
                    _controlGroupModel.labelMd,
                    _controlGroupModel.labelLg) }.ToDictionary(),
                widthXs = _controlGroupModel.labelXs,
                widthSm = _controlGroupModel.labelSm,
                widthMd = _controlGroupModel.labelMd,
                widthLg = _controlGroupModel.labelLg,
                showRequiredStar = false // Dosn't allow star. It's supposed to be on labeled control
            };

            // The label model is built anew on every render, so changes made to the group model
            // after construction still affect the output.
            return Renderer<TModel>.RenderControlGroupEditor(
                html, _model, labelModel, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            // Delegating here means using the builder where a string is expected gives the same
            // markup as ToHtmlString.
            return this.ToHtmlString();
        }

        /// <summary>
        /// EditorBrowsable Never hides this and the members below from IntelliSense. Each one only
        /// calls the base implementation.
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
