/*
 * Shared fluent builder for file inputs. Each setter writes into one BootstrapFileModel, holding
 * attributes, id and validation options, and returns the instance cast to TInput, so derived
 * controls keep their own type through a chain. Setters can be called in any order, but those
 * writing the same attribute overwrite or merge with earlier values. Nothing is rendered until
 * ToHtmlString, which hands the HtmlHelper and the collected model to Renderer<TModel>.RenderFile;
 * derived classes override it to add a label.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using System.ComponentModel;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.TypeExtensions;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Renderers;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// The self-referencing constraint lets each setter return the derived type; the casts below
    /// succeed only when the runtime type is TInput.
    /// </summary>
    public class BootstrapFileBase<TModel, TInput> : IHtmlString
        where TInput : BootstrapFileBase<TModel, TInput>
    {
        /// <summary>
        /// Its ViewData and TemplateInfo are used to resolve full field names for the dependency
        /// attributes.
        /// </summary>
        protected HtmlHelper<TModel> html;

        /// <summary>
        /// The single mutable state every setter writes to and the renderer reads.
        /// </summary>
        internal BootstrapFileModel _model = new BootstrapFileModel();

        public BootstrapFileBase(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata)
        {
            this.html = html;
            _model.htmlFieldName = htmlFieldName;
            _model.metadata = metadata;
        }

        public TInput Id(string id)
        {
            _model.id = id;
            // The cast returns the concrete control type, so for example .Id("x").Class("y") still
            // offers derived-only members.
            return (TInput)this;
        }

        public TInput HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            _model.htmlAttributes.MergeHtmlAttributes(htmlAttributes);
            return (TInput)this;
        }

        public TInput HtmlAttributes(Object htmlAttributes)
        {
            // The object is turned into a dictionary of its properties first, so anonymous objects
            // such as new { title = "t" } work; a null argument reaches ToDictionary unchanged.
            _model.htmlAttributes.MergeHtmlAttributes(htmlAttributes.ToDictionary());
            return (TInput)this;
        }

        public TInput Class(string cssClass)
        {
            // Merges into the existing class value rather than replacing it, so repeated Class
            // calls accumulate.
            _model.htmlAttributes.AddOrMergeCssClass("class", cssClass);
            return (TInput)this;
        }

        public TInput Data(Object htmlDataAttributes)
        {
            // The object's properties are converted to data-* style attributes before merging.
            _model.htmlAttributes.MergeHtmlAttributes(htmlDataAttributes.ToHtmlDataAttributes());
            return (TInput)this;
        }

        public TInput Disabled(bool isDisabled = true)
        {
            // Passing false does nothing, so a disabled attribute set earlier stays in place.
            if (isDisabled)
            {
                _model.htmlAttributes.AddOrReplace("disabled", "disabled");
            }
            return (TInput)this;
        }

        public TInput DisabledDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string value)
        {
            // The expression becomes the field's full HTML name, including any template prefix,
            // and is then attribute-encoded; for example m => m.City inside a template with prefix
            // "Address" gives "Address.City".
            string id = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));
            _model.htmlAttributes.AddOrReplace("data-disabled-depends-on", id);
            _model.htmlAttributes.AddOrReplace("data-disabled-depends-val", value);
            return (TInput)this;
        }

        public TInput VisibleDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string value, string speed = null)
        {
            // A single value is wrapped in a one-element array and goes through the multi-value
            // overload.
            return VisibleDependsOn<TValue>(expression, new string[] {value}, speed);
        }

        public TInput VisibleDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string[] values, string speed = null)
        {
            string id = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));
            _model.htmlAttributes.AddOrReplace("data-visible-depends-on", id);
            // Values are joined with a pipe, so { "A", "B" } becomes "A|B".
            _model.htmlAttributes.AddOrReplace("data-visible-depends-val", string.Join("|", values));
            // The speed attribute is written only when given, so an earlier speed value is kept
            // when this call passes none.
            if (!string.IsNullOrEmpty(speed))
            {
                _model.htmlAttributes.AddOrReplace("data-visible-depends-speed", speed);
            }
            return (TInput)this;
        }

        public TInput Tooltip(Tooltip tooltip)
        {
            _model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
            return (TInput)this;
        }

        public TInput Tooltip(string title)
        {
            _model.htmlAttributes.MergeHtmlAttributes(new Tooltip(title).ToDictionary());
            return (TInput)this;
        }

        public TInput ShowValidationMessage(bool displayValidationMessage)
        {
            // Passing false clears the flag but leaves validationMessageStyle as it was.
            _model.displayValidationMessage = displayValidationMessage;
            if(displayValidationMessage) 
            {
                // inline for version 2, block otherwise
                _model.validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;
            }
            return (TInput) this;
        }

        public TInput AutoFocus(bool isFocused = true)
        {
            if (isFocused)
            {
                // Stored with a null value, giving a value-less autofocus attribute when merged.
                _model.htmlAttributes.MergeHtmlAttributes(new Dictionary<string, object> {{"autofocus", null}});
            }
            return (TInput)this;
        }

        public TInput Accept(params FileType[] fileType)
        {
            // Each FileType contributes its enum description and the results are joined with ", ";
            // calling with no arguments yields an empty accept value.
            var fileTypes = string.Join(", ", fileType.Select(x => x.GetEnumDescription()));
            _model.htmlAttributes.MergeHtmlAttributes(new Dictionary<string, object> { { "accept", fileTypes } });
            return (TInput) this;
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            // The base file input renders without a label; the control-group subclass overrides
            // this.
            return Renderer<TModel>.RenderFile(html, _model);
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
