/*
 * Builds a pair of true/false radio buttons inside a form group. The constructor takes the
 * validation default from the controller's view data and keeps the group settings. Label() hands
 * both to a labeled builder tagged RadioTrueFalse. ToHtmlString() builds a label model from the
 * group's widths and the version-specific control-label class. It passes that, with the two-input
 * model, to the renderer.
 */
using System;
using System.ComponentModel;

using System.Web.Mvc;

using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    public class BootstrapControlGroupRadioButtonTrueFalse<TModel> : BootstrapRadioButtonTrueFalseBase<TModel, BootstrapControlGroupRadioButtonTrueFalse<TModel>>

    {

        /// <summary>
        /// Unlike the single radio control's private readonly copy, this field is internal and
        /// writable. Its widths and form type are read on each render.
        /// </summary>
        internal BootstrapControlGroupModel _controlGroupModel;



        public BootstrapControlGroupRadioButtonTrueFalse(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel)

            : base(html, htmlFieldName, metadata)

        {

            // Uses the same default as the other group controls: an absent key gives null, so
            // messages show, and a non-bool value throws on the cast. ShowValidationMessage in the
            // base can override it afterwards.
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;



            _controlGroupModel = controlGroupModel;

        }



        public BootstrapControlGroupLabeled<TModel> Label()

        {            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.RadioTrueFalse, _controlGroupModel);

        }        [EditorBrowsable(EditorBrowsableState.Never)]

        public override string ToHtmlString()

        {                        BootstrapLabelModel labelModel = new BootstrapLabelModel {

                                                                                                   htmlFieldName = _model.htmlFieldName,

                                                                                                   metadata = _model.metadata,

                                                                                                   widthXs = _controlGroupModel.labelXs,

                                                                                                   widthSm = _controlGroupModel.labelSm,

                                                                                                   widthMd = _controlGroupModel.labelMd,

                                                                                                   widthLg = _controlGroupModel.labelLg,

                                                                                                   htmlAttributes = new { @class = VersionSpecific.ControlLabel(_controlGroupModel.formType, _controlGroupModel.labelXs, _controlGroupModel.labelSm, _controlGroupModel.labelMd, _controlGroupModel.labelLg) }.ToDictionary()

                                                                                               };

            // The true and false inputs, with their values, label texts and attributes, all travel
            // in _model. Only the outer field label comes from labelModel.
            return Renderer<TModel>.RenderControlGroupRadioButtonTrueFalse(html, _model, labelModel, _controlGroupModel);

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



        /// <summary>
        /// GetType is hidden with new, not overridden, so a call through a base or object reference
        /// still reaches object.GetType.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]

        public new Type GetType()

        {

            return base.GetType();

        }

    }
}
