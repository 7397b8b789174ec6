/*
 * Holds the fluent options shared by list-box builders and renders the list box when the view
 * writes it out as an IHtmlString. Each option method records HTML attributes or flags on one
 * select-element model and returns the builder typed as TInput, so a derived builder keeps its own
 * type through the chain. Nothing is rendered until ToHtmlString is called, so the order of option
 * calls only matters where two calls write the same attribute.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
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
    /// The constraint makes TInput the derived builder itself. The (TInput)this casts succeed only
    /// when the object really is a TInput, which holds when a subclass names itself as TInput.
    /// </summary>
    public class BootstrapListBoxBase<TModel, TInput> : IHtmlString where TInput : BootstrapListBoxBase<TModel, TInput>
    {
        protected HtmlHelper<TModel> html;
        /// <summary>
        /// Initialised inline, so it already exists when the constructor body writes the field
        /// name, select list and metadata into it.
        /// </summary>
        internal BootstrapSelectElementModel _model = new BootstrapSelectElementModel();

        public BootstrapListBoxBase(HtmlHelper<TModel> html, string htmlFieldName, IEnumerable<SelectListItem> selectList, ModelMetadata metadata)
        {
            this.html = html;
            _model.htmlFieldName = htmlFieldName;
            _model.selectList = selectList;
            _model.metadata = metadata;
        }
        public TInput Id(string id)
        {
            _model.id = id;
            return (TInput)this;
        }
        /// <summary>
        /// Merges the given attributes into those already collected, so repeated calls add to
        /// earlier ones.
        /// </summary>
        public TInput HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            _model.htmlAttributes.MergeHtmlAttributes(htmlAttributes);
            return (TInput)this;
        }
        public TInput HtmlAttributes(object htmlAttributes)
        {
            // Anonymous-object attributes are turned into a dictionary first, then merged the same
            // way as the dictionary overload.
            _model.htmlAttributes.MergeHtmlAttributes(htmlAttributes.ToDictionary());
            return (TInput)this;
        }
        public TInput Class(string cssClass)
        {
            // Merges into any existing class attribute, so .Class("a").Class("b") keeps both
            // classes.
            _model.htmlAttributes.AddOrMergeCssClass("class", cssClass);
            return (TInput)this;
        }
        public TInput Data(object htmlDataAttributes)
        {
            // Turns the object's properties into HTML data attributes before merging.
            _model.htmlAttributes.MergeHtmlAttributes(htmlDataAttributes.ToHtmlDataAttributes());
            return (TInput)this;
        }
        public TInput Readonly(bool isReadonly = true) 
        {
            // Passing false adds nothing and does not remove a readonly attribute set earlier; the
            // same applies to Disabled.
            if (isReadonly) _model.htmlAttributes.AddOrReplace("readonly", "readonly");
            return (TInput)this;
        }
        public TInput Disabled(bool isDisabled = true) 
        {
            if (isDisabled) _model.htmlAttributes.AddOrReplace("disabled", "disabled");
            return (TInput)this;
        }
        /// <summary>
        /// The value of the element (specified in the arg) will determine if this element is disabled or not
        /// </summary>
        public TInput DisabledDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string value)
        {
            // The expression text is prefixed with the current template prefix and
            // attribute-encoded. For m => m.City inside an editor template with prefix "Address",
            // this gives "Address.City", the name the referenced element carries.
            var htmlFieldName = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));
            _model.htmlAttributes.AddOrReplace("data-disabled-depends-on", htmlFieldName);
            _model.htmlAttributes.AddOrReplace("data-disabled-depends-val", value);
            return (TInput)this;
        }
        /// <summary>
        /// The value of the element (specified in the arg) will determine if this element is visible or not.
        /// </summary>
        /// <param name="speed">300, 'normal', 'fast', 'slow'</param>
        public TInput VisibleDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string value, string speed = null)
        {
            // Wraps the single value in a one-item array so both overloads share one path.
            return VisibleDependsOn(expression, new [] { value }, speed);
        }
        /// <summary>
        /// The value of the element (specified in the arg) will determine if this element is visible or not.
        /// </summary>
        /// <param name="speed">300, 'normal', 'fast', 'slow'</param>
        public TInput VisibleDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string[] values, string speed = null)
        {
            var htmlFieldName = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));
            
            _model.htmlAttributes.AddOrReplace("data-visible-depends-on", htmlFieldName);
            // Several values are joined with "|", so { "A", "B" } becomes "A|B". A lone value is
            // stored as is.
            _model.htmlAttributes.AddOrReplace("data-visible-depends-val", string.Join("|", values));
            
            // A null or empty speed writes no speed attribute at all, instead of an empty one.
            if (!string.IsNullOrEmpty(speed))
            {
                _model.htmlAttributes.AddOrReplace("data-visible-depends-speed", speed);                
            }
            
            return (TInput)this;
        }
        public TInput Tooltip(Tooltip tooltip)
        {
            // Tooltip settings are converted to attributes and merged like other attribute calls,
            // so they add to the collected attributes.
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
            _model.displayValidationMessage = displayValidationMessage;
            // The message style is set only when turning messages on; passing false leaves any
            // earlier style in the model.
            if (displayValidationMessage)
            {
                // inline for version 2, block otherwise
                _model.validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;
            }
            return (TInput)this;
        }
        public TInput AutoFocus(bool isFocused = true)
        {
            // A null value marks autofocus as an attribute with no value.
            if (isFocused) _model.htmlAttributes.MergeHtmlAttributes(new Dictionary<string, object> { { "autofocus", null } });
            return (TInput)this;
        }
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            // Renders the bare select element as a list box; derived builders override this to add
            // wrappers such as a control group.
            return Renderer<TModel>.RenderSelectElement(html, _model, BootstrapInputType.ListBox);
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
