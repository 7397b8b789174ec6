/*
 * Renders a labeled form control group as Bootstrap markup for both Bootstrap versions 2 and 3,
 * chosen through VersionSpecific. The constructor only stores its arguments. ToHtmlString builds
 * an outer div with state and layout classes. It then places the input, optionally wrapped in a
 * controls div, together with the label and validation message. The validation message's placement
 * depends on a global ViewData flag and the control group type.
 */
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Represents a control with an attached label and optional validation
    /// message.
    /// </summary>
    public class BootstrapControlGroup : IHtmlString
    {
        #region Fields

        /// <summary>
        /// Used only to reach the controller's ViewData for the inline validation message flag.
        /// </summary>
        private readonly HtmlHelper html;
        private readonly string _input;
        private readonly string _label;
        /// <summary>
        /// Not readonly because ToHtmlString overwrites it with either an empty string or a wrapped
        /// span before rendering.
        /// </summary>
        private string _validationMessage;
        private readonly ControlGroupType _type;
        private readonly bool _fieldIsValid;
        private readonly BootstrapControlGroupModel _controlGroupModel;

        #endregion

        #region Constructor

        /// <summary>
        /// Constructs a control group.
        /// </summary>
        /// <param name="html">A reference to an HTML helper.</param>
        /// <param name="input">The input element.</param>
        /// <param name="label">The HTML label for the
        /// <paramref name="input" />.</param>
        /// <param name="fieldIsValid">Whether the field is valid (optional).</param>
        /// <param name="validationMessage">An HTML message defining the
        /// validation status of the field.</param>
        /// <param name="type">The type of control group.</param>
        /// <param name="controlGroupModel">A model for the control group.</param>
        /// <seealso cref="MvcHtmlString.Create" />
        public BootstrapControlGroup(HtmlHelper html, string input,
            string label, string validationMessage, ControlGroupType type, BootstrapControlGroupModel controlGroupModel, bool fieldIsValid = true)
        {
            this.html = html;
            this._input = input;
            this._label = label;
            this._validationMessage = validationMessage;
            this._type = type;
            this._fieldIsValid = fieldIsValid;
            this._controlGroupModel = controlGroupModel;
        }

        #endregion

        public string ToHtmlString()
        {
            // User html attributes are merged first; the base control-group class is then added or
            // merged into any class they already supply.
            var div = new TagBuilder("div")
                .MergeHtmlAttributes(_controlGroupModel.htmlAttributes.FormatHtmlAttributes())
                .AddOrMergeCssClass(VersionSpecific.ControlGroup());
            // An invalid field adds the version's error class, letting Bootstrap style the whole
            // group.
            if (!_fieldIsValid)
            {
                div.AddCssClass(VersionSpecific.ControlGroupError());
            }

            // FormGroupInline receives the form type and input column sizes and decides which
            // extra layout class applies.
            div.AddCssClass(VersionSpecific.FormGroupInline(_controlGroupModel.formType, _controlGroupModel.inputXs, _controlGroupModel.inputSm, _controlGroupModel.inputMd, _controlGroupModel.inputLg));

            // Placeholder into which the input or label is later substituted, so an optional
            // wrapper can surround it without knowing its content.
            var format = "{0}";


            //Wrap content in custom wrapper horizontal
            if (VersionSpecific.Version == 2 || (VersionSpecific.Version == 3 && _controlGroupModel.formType != null && _controlGroupModel.formType.ToString() == "Horizontal"))
            {
                var controlsWrapper = new TagBuilder("div");
                controlsWrapper.MergeAttributes(_controlGroupModel.controlsHtmlAttributes);
                controlsWrapper.AddCssClass(VersionSpecific.Controls(_controlGroupModel.formType,
                        _controlGroupModel.labelXs,
                        _controlGroupModel.labelSm, _controlGroupModel.labelMd, _controlGroupModel.labelLg,
                        _controlGroupModel.inputXs, _controlGroupModel.inputSm, _controlGroupModel.inputMd, _controlGroupModel.inputLg));

                // SetInnerText HTML-encodes, which leaves "{0}" unchanged; ToString then yields
                // something like <div class="controls">{0}</div>, still usable as a format string.
                controlsWrapper.SetInnerText(format);

                format = controlsWrapper.ToString();
            }


            switch (_type)
            {
                case ControlGroupType.textboxLike:
                    // A missing flag counts as false; a present value must be a bool or the cast
                    // throws.
                    var setValidationMessageInline = html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"] != null
                                      && (bool)html.ViewContext.Controller.ViewData["BMVC.Globals.SetValidationMessageInline"];

                    // Unless inline messages are turned on globally, the message is dropped
                    // entirely for textbox-like controls.
                    if (!setValidationMessageInline)
                    {
                        _validationMessage = string.Empty;
                    }
                    else if (!string.IsNullOrEmpty(_validationMessage) && VersionSpecific.Version == 3)
                    {
                        var span = new TagBuilder("span");
                        span.AddCssClass("help-block");
                        span.AddCssClass(VersionSpecific.ValMessageInline(_controlGroupModel.formType,
                                _controlGroupModel.labelXs,
                                _controlGroupModel.labelSm, _controlGroupModel.labelMd, _controlGroupModel.labelLg,
                                _controlGroupModel.inputXs, _controlGroupModel.inputSm, _controlGroupModel.inputMd, _controlGroupModel.inputLg));
                        span.InnerHtml = _validationMessage;

                        _validationMessage = span.ToString();
                    }
                    // Order is label, then the input in its optional controls wrapper, then the
                    // message.
                    div.InnerHtml = _label
                        + string.Format(format, _input)
                        + _validationMessage;
                    break;
                // Version 3 puts an empty div sized like the label column first, so the label
                // lines up with the other inputs in horizontal layouts.
                case ControlGroupType.checkboxLike:
                    var labelWrapper = new TagBuilder("div");
                    labelWrapper.AddCssClass(VersionSpecific.ControlLabel(_controlGroupModel.formType,
                                        _controlGroupModel.labelXs,
                                        _controlGroupModel.labelSm, _controlGroupModel.labelMd, _controlGroupModel.labelLg));

                    // For this type the label, not the input, is substituted into the format.
                    div.InnerHtml = (VersionSpecific.Version == 2 ? string.Empty : labelWrapper.ToString())
                        + string.Format(format, _label);
                    break;
            }
            // A type matching neither case leaves the div with attributes and classes but no inner
            // content.
            return div.ToString();
        }
    }
}
