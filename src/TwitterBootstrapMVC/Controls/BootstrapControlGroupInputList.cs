/*
 * Renders a checkbox or radio list as a form control group with a sized label, via RendererList.
 * Source data, value and text selectors and the input type flow into BootstrapInputListBase, which
 * snapshots the data and collects the fluent options, with this class as its TInput. Either
 * constructor then sets the validation-message default and keeps the group settings. ToHtmlString
 * reads those settings to build the label model. Label() passes the same list model and group
 * settings on to the labeled variant.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Mvc;
using System.Linq.Expressions;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.Controls
{
    public class BootstrapControlGroupInputList<TModel, TSource, SValue, SText>:
        BootstrapInputListBase<BootstrapControlGroupInputList<TModel, TSource, SValue, SText>, TModel, TSource, SValue, SText>
    {
        /// <summary>
        /// Group-level settings (form type and label widths), read when rendering or when switching
        /// to the labeled variant.
        /// </summary>
        internal BootstrapControlGroupModel _controlGroupModel;

        public BootstrapControlGroupInputList(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, Expression<Func<TModel, IEnumerable<TSource>>> sourceDataExpression, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression, BootstrapInputType inputType, BootstrapControlGroupModel controlGroupModel):
            base(html, htmlFieldName, metadata, sourceDataExpression, valueExpression, textExpression, inputType)
        {
            // Both constructors honor the global ViewData switch.
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;
            // Stored after the base constructor has already snapshotted the source data, so a null
            // source fails before this line runs.
            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupInputList(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, IEnumerable<TSource> sourceData, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression, BootstrapInputType inputType, BootstrapControlGroupModel controlGroupModel)
            : base(html, htmlFieldName, metadata, sourceData, valueExpression, textExpression, inputType)
        {
            // A missing key defaults to true; a non-bool value makes the cast throw
            // InvalidCastException.
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;
            _controlGroupModel = controlGroupModel;
        }


        public BootstrapControlGroupInputListLabeled<TModel, TSource, SValue, SText> Label()
        {
            // Passing the shared _model means options chained before Label(), such as
            // SelectedValues or DisplayInColumns, are kept.
            return new BootstrapControlGroupInputListLabeled<TModel, TSource, SValue, SText>(
                html, 
                _model, 
                BootstrapInputType.CheckBoxList, 
                _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToHtmlString()
        {
            // Built fresh per render; the class string depends on form type and all four widths,
            // for example a horizontal form with labelSm set yields a class combining the
            // control-label style with that width.
            var labelModel = new BootstrapLabelModel
            {
                htmlFieldName = _model.htmlFieldName,
                metadata = _model.metadata,
                widthXs = _controlGroupModel.labelXs,
                widthSm = _controlGroupModel.labelSm,
                widthMd = _controlGroupModel.labelMd,
                widthLg = _controlGroupModel.labelLg,
                htmlAttributes = new { @class = VersionSpecific.ControlLabel(
                _controlGroupModel.formType,
                _controlGroupModel.labelXs,
                _controlGroupModel.labelSm,
                _controlGroupModel.labelMd,
                _controlGroupModel.labelLg) }.ToDictionary()
            };
            // The generic arguments must match the base's model type so RendererList can evaluate
            // the stored selectors against each source item.
            return RendererList<TModel, TSource, SValue, SText>.RenderControlGroupInputList(html, _model, labelModel, _controlGroupModel);
        }
    }
}
