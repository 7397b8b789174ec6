/*
 * Builds a Bootstrap control group for a checkbox whose label sits beside the input, reusing the
 * labeled-group behaviour with the checkbox input type. Its fluent methods only flip which side
 * the label goes on and return the same builder for chaining.
 */
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    public class BootstrapControlGroupCheckBoxLabeled<TModel> : BootstrapControlGroupLabeled<TModel>
    {
        /// <summary>
        /// Passes BootstrapInputType.CheckBox to the base, so the shared labeled-group rendering
        /// treats the given checkbox model as a checkbox.
        /// </summary>
        public BootstrapControlGroupCheckBoxLabeled(HtmlHelper<TModel> html, BootstrapCheckBoxModel inputModel, BootstrapControlGroupModel controlGroupModel) : base(html, inputModel, BootstrapInputType.CheckBox, controlGroupModel) { }
        /// <summary>
        /// Sets the flag on the shared input model rather than copying it, so the choice holds for
        /// whatever later renders that model.
        /// </summary>
        public BootstrapControlGroupCheckBoxLabeled<TModel> PositionedLeft()
        {
            _inputModel.labelPositionedLeft = true;
            return this;
        }
        /// <summary>
        /// Clears the same flag, so calling PositionedLeft and then PositionedRight leaves the
        /// label on the right: the last call wins.
        /// </summary>
        public BootstrapControlGroupCheckBoxLabeled<TModel> PositionedRight()
        {
            _inputModel.labelPositionedLeft = false;
            return this;
        }
    }
}
