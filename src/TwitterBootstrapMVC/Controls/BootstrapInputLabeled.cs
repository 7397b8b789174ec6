using System.Web.Mvc;
using TwitterBootstrapMVC.ControlInterfaces;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Base of the labelled group controls: holds the input model, its type and the label model.
    /// </summary>
    public abstract class BootstrapInputLabeled<TModel> : IBootstrapLabel
    {
        protected HtmlHelper<TModel> html;
        /// <summary>
        /// Dynamic, so the members of each input model and the typed renderers bind at run time.
        /// </summary>
        protected dynamic _inputModel;
        protected BootstrapInputType _inputType;
        protected BootstrapLabelModel _labelModel;

        protected BootstrapInputLabeled(HtmlHelper<TModel> html, object inputModel, BootstrapInputType inputType)
        {
            this.html = html;
            _inputModel = inputModel;
            _inputType = inputType;

            // The label is for the same field as the input.
            _labelModel = new BootstrapLabelModel();
            _labelModel.htmlFieldName = _inputModel.htmlFieldName;
            _labelModel.metadata = _inputModel.metadata;
        }

        public abstract string ToHtmlString();
    }
}
