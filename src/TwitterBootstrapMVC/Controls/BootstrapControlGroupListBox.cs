/*
 * Renders a list box wrapped in a Bootstrap control group with a label. The select-element
 * settings come from the shared list-box builder, and the group settings (form type and label
 * column widths) arrive as a BootstrapControlGroupModel held for the builder's lifetime. At render
 * time the label model is built from those widths and handed, along with the select model, to
 * Renderer.RenderControlGroupSelectElement. Label() moves the chain onto a labeled-group builder
 * that works on the same select and group models.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    public class BootstrapControlGroupListBox<TModel> : BootstrapListBoxBase<TModel, BootstrapControlGroupListBox<TModel>>
    {
        /// <summary>
        /// Supplies the label column widths and form type read in ToHtmlString, and is passed on
        /// unchanged to the builder Label() returns.
        /// </summary>
        internal BootstrapControlGroupModel _controlGroupModel;
        public BootstrapControlGroupListBox(HtmlHelper<TModel> html, string htmlFieldName, IEnumerable<SelectListItem> selectList, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel) : base(html, htmlFieldName, selectList, metadata)
        {
            // A view-wide switch can live in the controller's ViewData under this key. A missing
            // entry casts to null and falls back to true, so validation messages show by default.
            // If the entry is present, it must be a bool.
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;
            _controlGroupModel = controlGroupModel;
        }
        /// <summary>
        /// Hands over the same _model object, not a copy, so fluent settings made before Label()
        /// still apply when the labeled builder renders.
        /// </summary>
        public BootstrapControlGroupLabeled<TModel> Label()
        {
            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.ListBox, _controlGroupModel);
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToHtmlString()
        {
            // Every label width is copied from the group model. The CSS class is worked out from
            // the form type and those same widths, so label sizing and label class stay
            // consistent.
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
            // The group renderer receives both models and emits the label, the select and the
            // group wrapper together, in place of the bare select the base class renders.
            return Renderer<TModel>.RenderControlGroupSelectElement(html, _model, labelModel, BootstrapInputType.ListBox, _controlGroupModel);
        }
        /// <summary>
        /// These overrides add no behaviour; with EditorBrowsableState.Never they stay out of
        /// IntelliSense, so the fluent chain in views lists only builder methods.
        /// </summary>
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
