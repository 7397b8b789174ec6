using System;
using System.ComponentModel;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Fluent base for text inputs; TInput is the concrete subclass, so every setter returns it.
    /// </summary>
    public class BootstrapTextBoxBase<TModel, TInput> : IHtmlString
        where TInput : BootstrapTextBoxBase<TModel, TInput>
    {
        protected HtmlHelper<TModel> html;
        internal BootstrapTextBoxModel _model = new BootstrapTextBoxModel();

        /// <summary>
        /// The model's current value becomes the input's value; MVC would not fall back to it,
        /// since the renderer always passes a value.
        /// </summary>
        public BootstrapTextBoxBase(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata)
        {
            this.html = html;
            _model.htmlFieldName = htmlFieldName;
            _model.metadata = metadata;
            _model.value = metadata.Model;
        }

        public TInput Class(string cssClass)
        {
            _model.htmlAttributes.AddOrMergeCssClass("class", cssClass);
            return (TInput)this;
        }

        public TInput PrependIcon(Icon icon, object containerHtmlAttributes = null)
        {
            // Each call appends, so several add-ons render in call order.
            _model.prependHtml.Add(new Tuple<IHtmlString, object>(icon, containerHtmlAttributes));
            return (TInput)this;
        }

        public TInput AppendIcon(Icon icon, object containerHtmlAttributes = null)
        {
            _model.appendHtml.Add(new Tuple<IHtmlString, object>(icon, containerHtmlAttributes));
            return (TInput)this;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            return Renderer<TModel>.RenderTextBox(html, _model);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return ToHtmlString();
        }
    }
}
