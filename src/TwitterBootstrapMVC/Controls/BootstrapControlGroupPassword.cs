/*
 * Builds a password field inside a form group. The constructor takes the validation-message
 * default from the controller's view data and keeps the group settings. Label() hands the settings
 * gathered so far to a labeled builder. ToHtmlString() builds a label model from the group's
 * column widths and passes it, with the input model, to the renderer. The fluent setters come from
 * the text box base, which is typed on this class so chained calls keep returning it.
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
    public class BootstrapControlGroupPassword<TModel> : BootstrapTextBoxBase<TModel, BootstrapControlGroupPassword<TModel>>

    {

        internal BootstrapControlGroupModel _controlGroupModel;



        public BootstrapControlGroupPassword(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel)

            : base(html, htmlFieldName, metadata)

        {

            // ViewData returns null for a missing key, so validation messages default to on. A
            // stored value that is not a bool makes this unboxing cast throw.
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;



            _controlGroupModel = controlGroupModel;

        }



        public BootstrapControlGroupLabeled<TModel> Label()

        {

            // Switches to the labeled form, tagged as a password input, and passes it the current
            // input model and group settings.
            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.Password, _controlGroupModel);

        }



        /// <summary>
        /// A new label model is built on every render. Its width fields and its class, from
        /// VersionSpecific.ControlLabel, both come from the same four group widths and form type.
        /// For example, labelSm 3 feeds both widthSm and the class computation.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]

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

            return Renderer<TModel>.RenderControlGroupPassword(html, _model, labelModel, _controlGroupModel);

        }



        [EditorBrowsable(EditorBrowsableState.Never)]

        public override string ToString()

        {

            // Returns the markup, so writing this object as a string renders the field.
            return ToHtmlString();

        }



        /// <summary>
        /// Equals, GetHashCode and GetType only forward to the base, so behaviour is unchanged. The
        /// attribute keeps them out of IntelliSense in fluent chains.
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
