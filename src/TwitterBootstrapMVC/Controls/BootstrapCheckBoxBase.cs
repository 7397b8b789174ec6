using System.ComponentModel;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Renderers;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Base for check boxes; TInput is the concrete subclass.
    /// </summary>
    public class BootstrapCheckBoxBase<TModel, TInput> : IHtmlString
        where TInput : BootstrapCheckBoxBase<TModel, TInput>
    {
        protected HtmlHelper<TModel> html;
        internal BootstrapCheckBoxModel _model;

        /// <summary>
        /// The box starts checked when the model value is true; a null or non-bool value leaves
        /// it unchecked.
        /// </summary>
        public BootstrapCheckBoxBase(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata)
        {
            this.html = html;
            _model = new BootstrapCheckBoxModel(html);
            _model.htmlFieldName = htmlFieldName;
            _model.metadata = metadata;
            _model.isChecked = metadata.Model as bool? ?? false;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            return Renderer<TModel>.RenderCheckBox(html, _model);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return ToHtmlString();
        }
    }
}
