/*
 * Collects a button's settings through chained calls and renders the markup only when converted to
 * a string. Every setter writes into the private BootstrapButtonModel and returns the same
 * instance. Attribute calls merge into one dictionary while scalar setters overwrite, so a
 * repeated Size or Text keeps the last value. ToHtmlString passes the helper and the model to the
 * renderer, and ToString returns the same, so concatenation in a view works.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlInterfaces;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// A button element; type is the element's type attribute.
    /// </summary>
    public class BootstrapButton<TModel> : IBootstrapButton<BootstrapButton<TModel>>
    {
        protected HtmlHelper<TModel> html;
        /// <summary>
        /// Created once per button; every setter changes this one model, so reusing an instance
        /// after rendering carries its earlier settings.
        /// </summary>
        internal BootstrapButtonModel _model = new BootstrapButtonModel();

        public BootstrapButton(HtmlHelper<TModel> html, string type)
        {
            this.html = html;
            _model.type = type;
        }

        public BootstrapButton<TModel> Id(string id)
        {
            _model.id = id;
            return this;
        }

        public BootstrapButton<TModel> Text(string text)
        {
            _model.text = text;
            return this;
        }

        public BootstrapButton<TModel> Name(string name)
        {
            _model.name = name;
            return this;
        }

        public BootstrapButton<TModel> Value(string value)
        {
            _model.value = value;
            return this;
        }

        public BootstrapButton<TModel> HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            // Merges rather than replaces, so attributes from several calls, along with Data and
            // Tooltip, end up on the same element.
            _model.htmlAttributes.MergeHtmlAttributes(htmlAttributes);
            return this;
        }

        public BootstrapButton<TModel> HtmlAttributes(object htmlAttributes)
        {
            _model.htmlAttributes.MergeHtmlAttributes(htmlAttributes.ToDictionary());
            return this;
        }

        public BootstrapButton<TModel> Class(string cssClass)
        {
            _model.htmlAttributes.AddOrMergeCssClass("class", cssClass);
            return this;
        }

        public BootstrapButton<TModel> Data(object htmlDataAttributes)
        {
            // The object's properties become data- attributes before merging.
            _model.htmlAttributes.MergeHtmlAttributes(htmlDataAttributes.ToHtmlDataAttributes());
            return this;
        }

        public BootstrapButton<TModel> Size(ButtonSize size)
        {
            _model.size = size;
            return this;
        }

        public BootstrapButton<TModel> ButtonBlock()
        {
            _model.buttonBlock = true;
            return this;
        }

        public BootstrapButton<TModel> PrependIcon(string cssClass)
        {
            // The string form wraps the class in a new Icon; calling either overload again
            // replaces the earlier icon.
            _model.iconPrepend = new Icon(cssClass);
            return this;
        }

        public BootstrapButton<TModel> PrependIcon(Icon icon)
        {
            _model.iconPrepend = icon;
            return this;
        }

        public BootstrapButton<TModel> AppendIcon(string cssClass)
        {
            _model.iconAppend = new Icon(cssClass);
            return this;
        }

        public BootstrapButton<TModel> AppendIcon(Icon icon)
        {
            _model.iconAppend = icon;
            return this;
        }

        /// <summary>
        /// Called with no argument it disables the button; Disabled(false) clears an earlier call.
        /// </summary>
        public BootstrapButton<TModel> Disabled(bool isDisabled = true)
        {
            _model.disabled = isDisabled;
            return this;
        }

        public BootstrapButton<TModel> Tooltip(Tooltip tooltip)
        {
            _model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
            return this;
        }

        public BootstrapButton<TModel> Tooltip(string text)
        {
            _model.htmlAttributes.MergeHtmlAttributes(new Tooltip(text).ToDictionary());
            return this;
        }

        /// <summary>
        /// Set the icon without returning the button, for the version extensions.
        /// </summary>
        internal void SetPrependIcon(Icon icon)
        {
            _model.iconPrepend = icon;
        }

        internal void SetAppendIcon(Icon icon)
        {
            _model.iconAppend = icon;
        }

        /// <summary>
        /// EditorBrowsable Never hides the member from IntelliSense while keeping it callable.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            // Rendering happens here, at conversion time, so the order of the fluent calls makes
            // no difference except between repeats of the same setter.
            return Renderer<TModel>.RenderButton(html, _model);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return ToHtmlString();
        }
    }
}
