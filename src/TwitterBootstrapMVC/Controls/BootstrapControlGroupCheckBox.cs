/*
 * Builds the HTML for a checkbox placed inside a Bootstrap control group, with a label sized by
 * the group's column widths. The constructor reads whether to show validation messages from the
 * controller's ViewData. Label() hands the shared checkbox model and group settings to a labeled
 * variant. ToHtmlString() sends the field, metadata and widths to the renderer, and ToString()
 * returns the same markup.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlInterfaces;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Most chaining behaviour comes from the base class; the self type argument lets its fluent
    /// calls return this concrete type.
    /// </summary>
    public class BootstrapControlGroupCheckBox<TModel> :
        BootstrapCheckBoxBase<TModel, BootstrapControlGroupCheckBox<TModel>>
    {
        private readonly BootstrapControlGroupModel _controlGroupModel;

        public BootstrapControlGroupCheckBox(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel)
            : base(html, htmlFieldName, metadata)
        {
            // The flag comes from the controller's ViewData, not from html.ViewData. If the key is
            // missing or holds anything other than a bool, the `as` cast yields null and the
            // message defaults to shown.
            _model.displayValidationMessage = html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] as bool? ?? true;
            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupCheckBoxLabeled<TModel> Label()
        {
            // The labeled object receives this instance's model, so settings chained before
            // Label() carry over.
            return new BootstrapControlGroupCheckBoxLabeled<TModel>(html, _model, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToHtmlString()
        {
            // Unlike the other control-group types, no label text or CSS class attributes are set
            // here, so the label takes its text from the field name and metadata.
            var labelModel = new BootstrapLabelModel
            {
                htmlFieldName = _model.htmlFieldName,
                metadata = _model.metadata,
                widthXs = _controlGroupModel.labelXs,
                widthSm = _controlGroupModel.labelSm,
                widthMd = _controlGroupModel.labelMd,
                widthLg = _controlGroupModel.labelLg
            };

            return Renderer<TModel>.RenderControlGroupCheckBox(html, _model, labelModel, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            // Razor output and string concatenation give the same markup as ToHtmlString().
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
