/*
 * Builds a single radio button inside a form group. The base constructor first fills the radio
 * model with field name, value and metadata. This constructor then sets the validation default and
 * keeps the group settings. Label() moves to a labeled builder. ToHtmlString() packs the radio
 * model into a label model, so the renderer receives the input and its label together.
 */
using System;
using System.ComponentModel;

using System.Web.Mvc;

using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Renderers;

namespace TwitterBootstrapMVC.Controls
{
    public class BootstrapControlGroupRadioButton<TModel> : BootstrapRadioButtonBase<TModel, BootstrapControlGroupRadioButton<TModel>>

    {

        /// <summary>
        /// Set once in the constructor; it supplies the label column widths at render time.
        /// </summary>
        private readonly BootstrapControlGroupModel _controlGroupModel;



        public BootstrapControlGroupRadioButton(HtmlHelper<TModel> html,

                                                string htmlFieldName,

                                                object value,

                                                ModelMetadata metadata,

                                                BootstrapControlGroupModel controlGroupModel)

            : base(html, htmlFieldName, value, metadata)

        {

            // Runs after the base constructor has created the model. A missing ViewData key gives
            // null, so messages default to on. A later ShowValidationMessage call overwrites this
            // value and also sets the message style, which this default leaves alone.
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;



            _controlGroupModel = controlGroupModel;

        }



        public BootstrapControlGroupLabeled<TModel> Label()

        {            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.Radio, _controlGroupModel);

        }





        /// <summary>
        /// Unlike the password and true/false group controls, no control-label class is added here.
        /// Instead the label model carries the radio model and its input type, so the renderer can
        /// draw the radio from the label model.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]

        public override string ToHtmlString()

        {                        BootstrapLabelModel labelModel = new BootstrapLabelModel {

                                                                                                   htmlFieldName = _model.htmlFieldName,

                                                                                                   metadata = _model.metadata,

                                                                                                   innerInputType = BootstrapInputType.Radio,

                                                                                                   innerInputModel = _model,

                                                                                                   widthXs = _controlGroupModel.labelXs,

                                                                                                   widthSm = _controlGroupModel.labelSm,

                                                                                                   widthMd = _controlGroupModel.labelMd,

                                                                                                   widthLg = _controlGroupModel.labelLg

                                                                                               };

            return Renderer<TModel>.RenderControlGroupRadioButton(html, _model, labelModel, _controlGroupModel);

        }



        [EditorBrowsable(EditorBrowsableState.Never)]

        public override string ToString()

        {

            // Returns the markup, so string output of this object renders the radio.
            return ToHtmlString();

        }



        /// <summary>
        /// These members only forward to the base; the attribute keeps them out of IntelliSense.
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
