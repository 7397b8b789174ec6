/*
 * Wraps a caller-supplied set of already-rendered controls as one Bootstrap control group, with an
 * optional label and validation message. Fluent setters fill one shared custom model. The label
 * methods return a labeled wrapper built over that same model, so settings made before the call
 * reach the output. ToHtmlString() builds a label model from the stored field name, metadata,
 * label text and the group's column widths, then passes everything to the renderer.
 */
using System;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.ControlInterfaces;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Renderers;
using System.Linq;
using TwitterBootstrapMVC.TypeExtensions;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.Controls
{
    public class BootstrapControlGroupCustom<TModel> : IHtmlString
    {
        private readonly HtmlHelper<TModel> html;

        /// <summary>
        /// Every setter and every labeled wrapper created from this instance writes to this one
        /// object.
        /// </summary>
        readonly BootstrapControlGroupCustomModel _model = new BootstrapControlGroupCustomModel();

        /// <summary>
        /// Carries the form type and label column widths that ToHtmlString() turns into the label's
        /// width and class.
        /// </summary>
        internal BootstrapControlGroupModel _controlGroupModel;

        public BootstrapControlGroupCustom(HtmlHelper<TModel> html, IHtmlString[] controls, BootstrapControlGroupModel controlGroupModel)
        {
            this.html = html;
            // The controls are stored as given and rendered in array order by the renderer.
            _model.controls = controls;
            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupCustom<TModel> WithoutSpaces()
        {
            // Only sets a flag; the renderer decides how the controls are joined.
            _model.withoutSpaces = true;
            return this;
        }

        public BootstrapControlGroupCustom<TModel> ValidationMessageFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            // Each call replaces the field name from an earlier validation call, so the last one
            // wins.
            _model.displayValidationMessage = true;

            _model.validationMessageHtmlFieldName = ExpressionHelper.GetExpressionText(expression);

            return this;
        }

        public BootstrapControlGroupCustom<TModel> ValidationMessage(string htmlFieldName)
        {
            _model.displayValidationMessage = true;

            _model.validationMessageHtmlFieldName = htmlFieldName;

            return this;
        }

        public BootstrapControlGroupLabeled<TModel> CustomLabel(string label)
        {
            // Replaces any earlier label text. displayLabel is left unchanged, unlike the LabelFor
            // overloads.
            _model.labelString = label;

            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.Custom, _controlGroupModel);
        }

        public BootstrapControlGroupLabeled<TModel> CustomLabel(params IHtmlString[] label)
        {
            // Appends to existing text rather than replacing it. Starting from null, concatenation
            // gives just the new text: CustomLabel(a, b) after CustomLabel("X") yields "X" + a +
            // b. An empty array leaves the text as it was.
            label.ToList().ForEach(x => _model.labelString += x.ToHtmlString());
            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.Custom, _controlGroupModel);
        }

        /// <summary>
        /// Like the string overload, this sets displayLabel.
        /// </summary>
        public BootstrapControlGroupLabeled<TModel> LabelFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            _model.htmlFieldName = ExpressionHelper.GetExpressionText(expression);
            // The label metadata is stored apart from the model metadata, so ToHtmlString() can
            // prefer it.
            _model.labelMetadata = ModelMetadata.FromLambdaExpression(expression, html.ViewData);
            _model.displayLabel = true;

            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.Custom, _controlGroupModel);
        }

        // REMARK:
        // This non-typed method is for cases where you have an expression that never references the model
        // e.g. FakeModel.PropertyName
        //
        // Do not change it to a typed version since it won't work anymore
        public BootstrapControlGroupLabeled<TModel> LabelFor(string htmlFieldName)
        {
            _model.htmlFieldName = htmlFieldName;
            // The metadata is resolved by name against the current ViewData rather than from a
            // typed lambda.
            _model.labelMetadata = ModelMetadata.FromStringExpression(htmlFieldName, html.ViewData);
            _model.displayLabel = true;

            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.Custom, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            // _model.metadata is never set in this class, so the fallback matters only when no
            // LabelFor call supplied labelMetadata. Without CustomLabel the label text is an empty
            // string rather than null.
            var labelModel = new BootstrapLabelModel
            {
                htmlFieldName = _model.htmlFieldName,
                metadata = _model.labelMetadata ?? _model.metadata,
                labelText = _model.labelString ?? string.Empty,
                widthXs = _controlGroupModel.labelXs,
                widthSm = _controlGroupModel.labelSm,
                widthMd = _controlGroupModel.labelMd,
                widthLg = _controlGroupModel.labelLg,
                htmlAttributes = new { @class = VersionSpecific.ControlLabel(_controlGroupModel.formType, _controlGroupModel.labelXs, _controlGroupModel.labelSm, _controlGroupModel.labelMd, _controlGroupModel.labelLg) }.ToDictionary()
            };

            return Renderer<TModel>.RenderControlGroupCustom(html, _model, labelModel, _controlGroupModel);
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
