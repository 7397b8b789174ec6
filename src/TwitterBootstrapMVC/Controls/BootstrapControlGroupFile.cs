/*
 * Renders a file input as a complete form control group, meaning a label sized by the group's
 * per-breakpoint column widths plus the input itself, through Renderer<TModel>. The fluent
 * file-input setters come from BootstrapFileBase, which gets this class as TInput, so chained
 * calls keep returning this type and Label() stays reachable. The constructor seeds the
 * validation-message flag and stores the group settings. ToHtmlString reads those settings to
 * build the label model. Label() hands the same model and group settings to
 * BootstrapControlGroupLabeled, where the label is configured explicitly.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.Controls
{
    public class BootstrapControlGroupFile<TModel>:
        BootstrapFileBase<TModel, BootstrapControlGroupFile<TModel>>
    {
        /// <summary>
        /// Group-level settings (form type and label column widths) supplied by the caller;
        /// ToHtmlString and Label() both read them.
        /// </summary>
        internal BootstrapControlGroupModel _controlGroupModel;

        public BootstrapControlGroupFile(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel) :
            base(html, htmlFieldName, metadata)
        {
            // This reads the controller's ViewData, not the view's. A missing key yields null, so
            // the message defaults to shown, and a value that is not a bool makes the cast throw.
            // A later chained ShowValidationMessage call overwrites this default.
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;
            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupLabeled<TModel> Label()
        {
            // The same _model instance is passed on, so every setting chained before Label()
            // carries over; the input type is fixed to File.
            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.File, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToHtmlString()
        {
            // The label model is rebuilt on every render. Its widths are copied from the group,
            // and its CSS class comes from VersionSpecific.ControlLabel for the group's form type
            // and those widths; the anonymous object becomes a dictionary with a single "class"
            // key.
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
            return Renderer<TModel>.RenderControlGroupFile(html, _model, labelModel, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            // Delegating to ToHtmlString makes string concatenation produce the same markup as
            // Razor output.
            return ToHtmlString();
        }

        /// <summary>
        /// The override only carries the EditorBrowsable attribute, which hides the member from
        /// IntelliSense; equality stays reference equality from object.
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
