/*
 * Renders a model value as plain display text in a Bootstrap control group, with a label and with
 * HTML attributes that the caller can extend. Attribute setters all merge into one attribute
 * dictionary on the model: raw dictionaries, anonymous objects, CSS classes, data attributes and
 * tooltips. Label() reuses that model for a labeled variant. ToHtmlString() builds the label from
 * the field's metadata and the group widths, then hands everything to the renderer.
 */
using System;
using System.Linq.Expressions;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlInterfaces;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using System.ComponentModel;

namespace TwitterBootstrapMVC.Controls
{
    public class BootstrapControlGroupDisplayText<TModel> : IHtmlString
    {
        private readonly HtmlHelper<TModel> html;

        private readonly BootstrapControlGroupModel _controlGroupModel;

        /// <summary>
        /// Internal, so other types in the assembly can read or change the model directly. Every
        /// setter mutates this one instance.
        /// </summary>
        internal BootstrapDisplayTextModel _model = new BootstrapDisplayTextModel();

        public BootstrapControlGroupDisplayText(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel)
        {
            this.html = html;
            _model.htmlFieldName = htmlFieldName;
            _model.metadata = metadata;

            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupDisplayText<TModel> HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            // Merges the given entries into the existing attributes instead of replacing the whole
            // dictionary.
            _model.htmlAttributes.MergeHtmlAttributes(htmlAttributes);

            return this;
        }

        public BootstrapControlGroupDisplayText<TModel> HtmlAttributes(object htmlAttributes)
        {
            // The anonymous object is converted to a dictionary first, then merged the same way as
            // the dictionary overload.
            _model.htmlAttributes.MergeHtmlAttributes(htmlAttributes.ToDictionary());

            return this;
        }

        public BootstrapControlGroupDisplayText<TModel> Class(string cssClass)
        {
            // Goes through the class-specific helper instead of a plain merge, so the new class is
            // combined with classes already set.
            _model.htmlAttributes.AddOrMergeCssClass("class", cssClass);

            return this;
        }

        public BootstrapControlGroupDisplayText<TModel> Data(object htmlDataAttributes)
        {
            // The object's properties are turned into data attributes by ToHtmlDataAttributes
            // before merging.
            _model.htmlAttributes.MergeHtmlAttributes(TypeExtensions.TypeExtensions.ToHtmlDataAttributes(htmlDataAttributes));

            return this;
        }

        public BootstrapControlGroupDisplayText<TModel> Tooltip(Tooltip tooltip)
        {
            // A tooltip becomes ordinary attributes through ToDictionary() and lands in the same
            // dictionary as all other attributes.
            _model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
            return this;
        }

        public BootstrapControlGroupDisplayText<TModel> Tooltip(string title)
        {
            // A convenience form that builds a tooltip from the title alone.
            _model.htmlAttributes.MergeHtmlAttributes(new Tooltip(title).ToDictionary());
            return this;
        }

        public IBootstrapLabel Label()
        {
            // The labeled wrapper sees every attribute merged so far, because it shares this
            // model.
            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.DisplayText, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            // The label uses no attributes from the control's own dictionary. Its class comes only
            // from the group settings, and showRequiredStar is false because the text is not
            // editable.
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

            return Renderer<TModel>.RenderControlGroupDisplayText(html, _model, labelModel, _controlGroupModel);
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
