/*
 * Adds chainable extension methods to the Bootstrap helper objects so a Razor view can set
 * validation display, input size, help text, styles, icons and carousel markup on a control before
 * it is written out. Most methods assign one value to the target's _model, _htmlAttributes or a
 * private field, or pass it to a setter on the target, and then return that same object, so the
 * calls only change stored state and emit no markup themselves. Calling the same setter twice on
 * one object overwrites the first value, so in a chain the last call wins. The two global setters
 * instead write into the controller's ViewData under fixed string keys and return nothing.
 * ControlGroup and BeginSubMenu build new builder objects from the HtmlHelper carried by the
 * object they extend.
 */
using System;
using System.Linq;
using System.Web.Mvc;
using TwitterBootstrapMVC;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrap2
{
    /// <summary>
    /// Extension methods that map Bootstrap 2.0 methods to the bootstrapper objects
    /// </summary>
    public static class V2Extensions
    {

        #region Controls
        /// <summary>
        /// Returns a new control-group helper built on the HtmlHelper that the form builder holds,
        /// so the group works against the same view context and model type as the form; each call
        /// creates a separate object and leaves the builder itself unchanged.
        /// </summary>
        public static TwitterBootstrapMVC.BootstrapMethods.BootstrapControlGroupBase<TModel> ControlGroup<TModel>(this FormBuilder<TModel> builder)
        {
            return new TwitterBootstrapMVC.BootstrapMethods.BootstrapControlGroupBase<TModel>(builder.GetHtmlHelper());
        }

        /// <summary>
        /// Turns validation message display on or off for a text box and picks the HelpTextStyle
        /// used for it. Both values go onto the control's _model, and the same box is returned so
        /// the call can sit anywhere in a chain.
        /// </summary>
        public static BootstrapTextBox<TModel> ShowValidationMessage<TModel>(this BootstrapTextBox<TModel> textBox, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            // Both fields are always written together, so passing false for display still records
            // the style; nothing here checks the style when display is off.
            textBox._model.displayValidationMessage = displayValidationMessage;
            textBox._model.validationMessageStyle = validationMessageStyle;
            return textBox;
        }

        /// <summary>
        /// Password counterpart: writes the same pair of _model fields and returns the instance it
        /// was given, so calling it twice keeps only the second pair of values.
        /// </summary>
        public static BootstrapPassword<TModel> ShowValidationMessage<TModel>(this BootstrapPassword<TModel> textBox, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            textBox._model.displayValidationMessage = displayValidationMessage;
            textBox._model.validationMessageStyle = validationMessageStyle;
            return textBox;
        }

        /// <summary>
        /// Check box form of the same setter; the two validation settings are stored on the check
        /// box's _model and the check box is handed back for further chaining.
        /// </summary>
        public static BootstrapCheckBox<TModel> ShowValidationMessage<TModel>(this BootstrapCheckBox<TModel> checkbox, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            checkbox._model.displayValidationMessage = displayValidationMessage;
            checkbox._model.validationMessageStyle = validationMessageStyle;
            return checkbox;
        }

        /// <summary>
        /// Drop-down list form; a later ShowValidationMessage on the same list overwrites both
        /// values rather than combining them.
        /// </summary>
        public static BootstrapDropDownList<TModel> ShowValidationMessage<TModel>(this BootstrapDropDownList<TModel> dropDown, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            dropDown._model.displayValidationMessage = displayValidationMessage;
            dropDown._model.validationMessageStyle = validationMessageStyle;
            return dropDown;
        }

        public static BootstrapFile<TModel> ShowValidationMessage<TModel>(this BootstrapFile<TModel> @file, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            @file._model.displayValidationMessage = displayValidationMessage;
            @file._model.validationMessageStyle = validationMessageStyle;
            return @file;
        }

        /// <summary>
        /// All four type parameters are inferred from the receiver, so this overload binds only to
        /// an input list whose TModel, TSource, SValue and SText are already fixed, and the list
        /// comes back with those same types for later calls.
        /// </summary>
        public static BootstrapInputList<TModel, TSource, SValue, SText> ShowValidationMessage<TModel, TSource, SValue, SText>(this BootstrapInputList<TModel, TSource, SValue, SText> inputList, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            inputList._model.displayValidationMessage = displayValidationMessage;
            inputList._model.validationMessageStyle = validationMessageStyle;
            return inputList;
        }

        /// <summary>
        /// Enum-based input list form; it has only TModel to infer because the list's items come
        /// from an enum rather than from a TSource with value and text selectors.
        /// </summary>
        public static BootstrapInputListFromEnum<TModel> ShowValidationMessage<TModel>(this BootstrapInputListFromEnum<TModel> inputList, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            inputList._model.displayValidationMessage = displayValidationMessage;
            inputList._model.validationMessageStyle = validationMessageStyle;
            return inputList;
        }

        /// <summary>
        /// List box form; the display flag and style are stored on the list box's _model and the
        /// same list box is returned.
        /// </summary>
        public static BootstrapListBox<TModel> ShowValidationMessage<TModel>(this BootstrapListBox<TModel> listBox, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            listBox._model.displayValidationMessage = displayValidationMessage;
            listBox._model.validationMessageStyle = validationMessageStyle;
            return listBox;
        }

        /// <summary>
        /// Radio button form of the validation setter, with the same overwrite-on-repeat behaviour
        /// as the other overloads.
        /// </summary>
        public static BootstrapRadioButton<TModel> ShowValidationMessage<TModel>(this BootstrapRadioButton<TModel> radioButton, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            radioButton._model.displayValidationMessage = displayValidationMessage;
            radioButton._model.validationMessageStyle = validationMessageStyle;
            return radioButton;
        }

        /// <summary>
        /// True/false radio pair form; the settings land on the pair's single _model.
        /// </summary>
        public static BootstrapRadioButtonTrueFalse<TModel> ShowValidationMessage<TModel>(this BootstrapRadioButtonTrueFalse<TModel> radioButton, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            radioButton._model.displayValidationMessage = displayValidationMessage;
            radioButton._model.validationMessageStyle = validationMessageStyle;
            return radioButton;
        }

        /// <summary>
        /// Text area form; no validation runs here, only the two display settings are recorded.
        /// </summary>
        public static BootstrapTextArea<TModel> ShowValidationMessage<TModel>(this BootstrapTextArea<TModel> textArea, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            textArea._model.displayValidationMessage = displayValidationMessage;
            textArea._model.validationMessageStyle = validationMessageStyle;
            return textArea;
        }

        /// <summary>
        /// Control-group variants mirror the plain controls: the same two _model fields are written
        /// on the group object, and its own type is returned so group-only methods stay available
        /// later in the chain.
        /// </summary>
        public static BootstrapControlGroupTextBox<TModel> ShowValidationMessage<TModel>(this BootstrapControlGroupTextBox<TModel> textBox, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            textBox._model.displayValidationMessage = displayValidationMessage;
            textBox._model.validationMessageStyle = validationMessageStyle;
            return textBox;
        }

        /// <summary>
        /// Control-group password form; same two assignments, returned as
        /// BootstrapControlGroupPassword so the chain keeps the group type.
        /// </summary>
        public static BootstrapControlGroupPassword<TModel> ShowValidationMessage<TModel>(this BootstrapControlGroupPassword<TModel> textBox, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            textBox._model.displayValidationMessage = displayValidationMessage;
            textBox._model.validationMessageStyle = validationMessageStyle;
            return textBox;
        }

        /// <summary>
        /// Control-group check box form of the validation setter.
        /// </summary>
        public static BootstrapControlGroupCheckBox<TModel> ShowValidationMessage<TModel>(this BootstrapControlGroupCheckBox<TModel> checkbox, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            checkbox._model.displayValidationMessage = displayValidationMessage;
            checkbox._model.validationMessageStyle = validationMessageStyle;
            return checkbox;
        }

        /// <summary>
        /// Control-group drop-down list form; the group object is changed in place and returned.
        /// </summary>
        public static BootstrapControlGroupDropDownList<TModel> ShowValidationMessage<TModel>(this BootstrapControlGroupDropDownList<TModel> dropDown, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            dropDown._model.displayValidationMessage = displayValidationMessage;
            dropDown._model.validationMessageStyle = validationMessageStyle;
            return dropDown;
        }

        public static BootstrapControlGroupFile<TModel> ShowValidationMessage<TModel>(this BootstrapControlGroupFile<TModel> @file, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            @file._model.displayValidationMessage = displayValidationMessage;
            @file._model.validationMessageStyle = validationMessageStyle;
            return @file;
        }

        /// <summary>
        /// Control-group input list form; the four generic arguments come from the receiver and
        /// pass straight through to the return type.
        /// </summary>
        public static BootstrapControlGroupInputList<TModel, TSource, SValue, SText> ShowValidationMessage<TModel, TSource, SValue, SText>(this BootstrapControlGroupInputList<TModel, TSource, SValue, SText> inputList, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            inputList._model.displayValidationMessage = displayValidationMessage;
            inputList._model.validationMessageStyle = validationMessageStyle;
            return inputList;
        }

        /// <summary>
        /// Control-group enum input list form of the validation setter.
        /// </summary>
        public static BootstrapControlGroupInputListFromEnum<TModel> ShowValidationMessage<TModel>(this BootstrapControlGroupInputListFromEnum<TModel> inputList, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            inputList._model.displayValidationMessage = displayValidationMessage;
            inputList._model.validationMessageStyle = validationMessageStyle;
            return inputList;
        }

        /// <summary>
        /// Control-group list box form; calling it again replaces both stored values.
        /// </summary>
        public static BootstrapControlGroupListBox<TModel> ShowValidationMessage<TModel>(this BootstrapControlGroupListBox<TModel> listBox, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            listBox._model.displayValidationMessage = displayValidationMessage;
            listBox._model.validationMessageStyle = validationMessageStyle;
            return listBox;
        }

        /// <summary>
        /// Control-group radio button form of the validation setter.
        /// </summary>
        public static BootstrapControlGroupRadioButton<TModel> ShowValidationMessage<TModel>(this BootstrapControlGroupRadioButton<TModel> radioButton, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            radioButton._model.displayValidationMessage = displayValidationMessage;
            radioButton._model.validationMessageStyle = validationMessageStyle;
            return radioButton;
        }

        /// <summary>
        /// Control-group true/false radio form; the flag and style go onto the group's _model.
        /// </summary>
        public static BootstrapControlGroupRadioButtonTrueFalse<TModel> ShowValidationMessage<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> radioButton, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            radioButton._model.displayValidationMessage = displayValidationMessage;
            radioButton._model.validationMessageStyle = validationMessageStyle;
            return radioButton;
        }

        /// <summary>
        /// Control-group text area form, the last ShowValidationMessage overload; Size below covers
        /// a narrower set of controls.
        /// </summary>
        public static BootstrapControlGroupTextArea<TModel> ShowValidationMessage<TModel>(this BootstrapControlGroupTextArea<TModel> textArea, bool displayValidationMessage, HelpTextStyle validationMessageStyle)
        {
            textArea._model.displayValidationMessage = displayValidationMessage;
            textArea._model.validationMessageStyle = validationMessageStyle;
            return textArea;
        }

        /// <summary>
        /// Stores the requested InputSize on the text box's _model. Size is offered only for text
        /// box, password, drop-down list and list box and their control-group forms, so other
        /// controls have no Size call from here.
        /// </summary>
        public static BootstrapTextBox<TModel> Size<TModel>(this BootstrapTextBox<TModel> textBox, InputSize inputSize)
        {
            // This is the per-control value and is separate from the ViewData entry written by the
            // InputSize global below; this call does not touch ViewData.
            textBox._model.size = inputSize;
            return textBox;
        }

        /// <summary>
        /// Password box form; the size is recorded on _model and the same password box is returned.
        /// </summary>
        public static BootstrapPassword<TModel> Size<TModel>(this BootstrapPassword<TModel> textBox, InputSize inputSize)
        {
            textBox._model.size = inputSize;
            return textBox;
        }

        /// <summary>
        /// Drop-down list form; a second Size call on the same list replaces the earlier value.
        /// </summary>
        public static BootstrapDropDownList<TModel> Size<TModel>(this BootstrapDropDownList<TModel> dropDownList, InputSize inputSize)
        {
            dropDownList._model.size = inputSize;
            return dropDownList;
        }

        /// <summary>
        /// List box form of the size setter.
        /// </summary>
        public static BootstrapListBox<TModel> Size<TModel>(this BootstrapListBox<TModel> listBox, InputSize inputSize)
        {
            listBox._model.size = inputSize;
            return listBox;
        }

        /// <summary>
        /// Control-group text box form; the group keeps its own type through the chain.
        /// </summary>
        public static BootstrapControlGroupTextBox<TModel> Size<TModel>(this BootstrapControlGroupTextBox<TModel> textBox, InputSize inputSize)
        {
            textBox._model.size = inputSize;
            return textBox;
        }

        /// <summary>
        /// Control-group password form of the size setter.
        /// </summary>
        public static BootstrapControlGroupPassword<TModel> Size<TModel>(this BootstrapControlGroupPassword<TModel> textBox, InputSize inputSize)
        {
            textBox._model.size = inputSize;
            return textBox;
        }

        /// <summary>
        /// Control-group drop-down list form of the size setter.
        /// </summary>
        public static BootstrapControlGroupDropDownList<TModel> Size<TModel>(this BootstrapControlGroupDropDownList<TModel> dropDownList, InputSize inputSize)
        {
            dropDownList._model.size = inputSize;
            return dropDownList;
        }

        /// <summary>
        /// Control-group list box form, the last Size overload.
        /// </summary>
        public static BootstrapControlGroupListBox<TModel> Size<TModel>(this BootstrapControlGroupListBox<TModel> listBox, InputSize inputSize)
        {
            listBox._model.size = inputSize;
            return listBox;
        }
        #endregion

        #region Globals
        /// <summary>
        /// Stores a default button style in the controller's ViewData under the key
        /// BMVC.Globals.ButtonStyle. It returns void, so it ends a chain, and any code that reads
        /// the value has to use the exact same key string.
        /// </summary>
        public static void ButtonStyle<TModel>(this BootstrapGlobals<TModel> globals, ButtonStyle buttonStyle)
        {
            // The value goes to Controller.ViewData, not to the view's own ViewData, so it sits on
            // the controller object behind this view; assigning through the indexer replaces any
            // earlier value under the same key.
            globals.html.ViewContext.Controller.ViewData["BMVC.Globals.ButtonStyle"] = buttonStyle;
        }

        /// <summary>
        /// Same pattern as ButtonStyle, with the key BMVC.Globals.InputSize; the per-control Size
        /// calls above write to _model and do not change this entry.
        /// </summary>
        public static void InputSize<TModel>(this BootstrapGlobals<TModel> globals, InputSize inputSize)
        {
            // Indexer assignment, so a repeated call overwrites rather than adds, and the stored
            // value is boxed as object in the dictionary.
            globals.html.ViewContext.Controller.ViewData["BMVC.Globals.InputSize"] = inputSize;
        }
        #endregion

        #region Buttons & Links
        /// <summary>
        /// Sets the button's style on its _model and returns the button; the ButtonStyle global
        /// above is a separate value held in ViewData.
        /// </summary>
        public static BootstrapButton<TModel> Style<TModel>(this BootstrapButton<TModel> button, ButtonStyle style)
        {
            button._model.style = style;
            return button;
        }

        /// <summary>
        /// Non-generic because an action link button is not tied to a model type; the style is
        /// stored on its _model the same way as for BootstrapButton.
        /// </summary>
        public static BootstrapActionLinkButton Style(this BootstrapActionLinkButton actionLink, ButtonStyle style)
        {
            actionLink._model.style = style;
            return actionLink;
        }
        #endregion

        #region Alerts
        /// <summary>
        /// Maps an AlertColor to a CSS class on the alert's attribute dictionary: Info gives
        /// alert-info, Error gives alert-error, Success gives alert-success. A value matched by
        /// none of these cases adds no class, and the alert is returned either way.
        /// </summary>
        public static BootstrapAlert Style(this BootstrapAlert alert, AlertColor style)
        {
            switch (style)
            {
                case AlertColor.Info:
                    // AddOrMergeCssClass receives the attribute name class and the class name; the
                    // dictionary on the alert is changed in place, so the returned alert is the
                    // same object that was passed in.
                    alert._htmlAttributes.AddOrMergeCssClass("class", "alert-info");
                    break;
                case AlertColor.Error:
                    alert._htmlAttributes.AddOrMergeCssClass("class", "alert-error");
                    break;
                case AlertColor.Success:
                    alert._htmlAttributes.AddOrMergeCssClass("class", "alert-success");
                    break;
            }
            return alert;
        }

        /// <summary>
        /// Same colour mapping as the BootstrapAlert overload, but applied through the Alert
        /// control's SetClass method instead of editing an attribute dictionary; for example
        /// AlertColor.Error leads to SetClass with alert-error.
        /// </summary>
        public static Alert Style(this Alert alert, AlertColor style)
        {
            switch (style)
            {
                case AlertColor.Info:
                    alert.SetClass("alert-info");
                    break;
                case AlertColor.Error:
                    alert.SetClass("alert-error");
                    break;
                case AlertColor.Success:
                    alert.SetClass("alert-success");
                    break;
            }
            return alert;
        }
        #endregion

        #region Forms & Fieldsets
        /// <summary>
        /// Records the FormType in the form's _formType field and returns the form; nothing is
        /// rendered here, and the last Type call is the one kept.
        /// </summary>
        public static Form Type(this Form form, FormType type)
        {
            form._formType = type;
            return form;
        }
        #endregion

        #region Textbox Icons
        /// <summary>
        /// Adds the search-query class through the text box's own Class method and returns whatever
        /// that call returns, rather than returning the input directly as the other setters do.
        /// </summary>
        public static BootstrapTextBox<TModel> SearchQuery<TModel>(this BootstrapTextBox<TModel> input)
        {
            return input.Class("search-query");
        }
        #endregion

        #region Help Text
        /// <summary>
        /// Pulls the text box's help text from its model metadata through GetHelpTextFromMetadata
        /// and stores it with the Inline style. Whatever that lookup returns, null or empty
        /// included, is handed to BootstrapHelpText without a check here.
        /// </summary>
        public static BootstrapTextBox<TModel> HelpText<TModel>(this BootstrapTextBox<TModel> input)
        {
            // A new BootstrapHelpText replaces any earlier one on _model, so of two HelpText calls
            // only the second survives.
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Stores the given text with the Inline style; the string is not trimmed, encoded or
        /// null-checked here.
        /// </summary>
        public static BootstrapTextBox<TModel> HelpText<TModel>(this BootstrapTextBox<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Accepts markup: ToHtmlString flattens it to a plain string before storing, so the help
        /// text keeps no record that it came from IHtmlString. A null html throws
        /// NullReferenceException on that call, before helpText is touched.
        /// </summary>
        public static BootstrapTextBox<TModel> HelpText<TModel>(this BootstrapTextBox<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Like the text overload, but the caller's HelpTextStyle is stored instead of the Inline
        /// default.
        /// </summary>
        public static BootstrapTextBox<TModel> HelpText<TModel>(this BootstrapTextBox<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Markup with an explicit style: the ToHtmlString output is paired with the given
        /// HelpTextStyle.
        /// </summary>
        public static BootstrapTextBox<TModel> HelpText<TModel>(this BootstrapTextBox<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Password box form of the metadata lookup; the help text comes from the field's metadata
        /// and is shown inline.
        /// </summary>
        public static BootstrapPassword<TModel> HelpText<TModel>(this BootstrapPassword<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal text for a password box, stored inline and passed on as given.
        /// </summary>
        public static BootstrapPassword<TModel> HelpText<TModel>(this BootstrapPassword<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Markup for a password box, converted with ToHtmlString; null html throws before anything
        /// changes.
        /// </summary>
        public static BootstrapPassword<TModel> HelpText<TModel>(this BootstrapPassword<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Password box text with a caller-chosen style.
        /// </summary>
        public static BootstrapPassword<TModel> HelpText<TModel>(this BootstrapPassword<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Password box markup with a caller-chosen style.
        /// </summary>
        public static BootstrapPassword<TModel> HelpText<TModel>(this BootstrapPassword<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Check box form: metadata help text with the Inline style, replacing any earlier help
        /// text.
        /// </summary>
        public static BootstrapCheckBox<TModel> HelpText<TModel>(this BootstrapCheckBox<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a check box, Inline style.
        /// </summary>
        public static BootstrapCheckBox<TModel> HelpText<TModel>(this BootstrapCheckBox<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Check box markup flattened with ToHtmlString and stored inline.
        /// </summary>
        public static BootstrapCheckBox<TModel> HelpText<TModel>(this BootstrapCheckBox<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Check box text with an explicit HelpTextStyle.
        /// </summary>
        public static BootstrapCheckBox<TModel> HelpText<TModel>(this BootstrapCheckBox<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Check box markup with an explicit HelpTextStyle.
        /// </summary>
        public static BootstrapCheckBox<TModel> HelpText<TModel>(this BootstrapCheckBox<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Radio button form of the metadata-driven help text.
        /// </summary>
        public static BootstrapRadioButton<TModel> HelpText<TModel>(this BootstrapRadioButton<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a radio button, Inline style.
        /// </summary>
        public static BootstrapRadioButton<TModel> HelpText<TModel>(this BootstrapRadioButton<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Radio button markup, converted to a string before it is stored.
        /// </summary>
        public static BootstrapRadioButton<TModel> HelpText<TModel>(this BootstrapRadioButton<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Radio button text with the caller's style.
        /// </summary>
        public static BootstrapRadioButton<TModel> HelpText<TModel>(this BootstrapRadioButton<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Radio button markup with the caller's style.
        /// </summary>
        public static BootstrapRadioButton<TModel> HelpText<TModel>(this BootstrapRadioButton<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Drop-down list form: help text taken from metadata, Inline style.
        /// </summary>
        public static BootstrapDropDownList<TModel> HelpText<TModel>(this BootstrapDropDownList<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a drop-down list; the string is stored as passed.
        /// </summary>
        public static BootstrapDropDownList<TModel> HelpText<TModel>(this BootstrapDropDownList<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Drop-down list markup flattened with ToHtmlString; null html throws
        /// NullReferenceException.
        /// </summary>
        public static BootstrapDropDownList<TModel> HelpText<TModel>(this BootstrapDropDownList<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Drop-down list text with an explicit style instead of Inline.
        /// </summary>
        public static BootstrapDropDownList<TModel> HelpText<TModel>(this BootstrapDropDownList<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Drop-down list markup with an explicit style.
        /// </summary>
        public static BootstrapDropDownList<TModel> HelpText<TModel>(this BootstrapDropDownList<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// File input form of the metadata lookup, shown inline.
        /// </summary>
        public static BootstrapFile<TModel> HelpText<TModel>(this BootstrapFile<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a file input.
        /// </summary>
        public static BootstrapFile<TModel> HelpText<TModel>(this BootstrapFile<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// File input markup converted to a string and stored inline.
        /// </summary>
        public static BootstrapFile<TModel> HelpText<TModel>(this BootstrapFile<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// File input text with a caller-chosen style.
        /// </summary>
        public static BootstrapFile<TModel> HelpText<TModel>(this BootstrapFile<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// File input markup with a caller-chosen style.
        /// </summary>
        public static BootstrapFile<TModel> HelpText<TModel>(this BootstrapFile<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// List box form: metadata help text, Inline style.
        /// </summary>
        public static BootstrapListBox<TModel> HelpText<TModel>(this BootstrapListBox<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a list box.
        /// </summary>
        public static BootstrapListBox<TModel> HelpText<TModel>(this BootstrapListBox<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// List box markup, flattened before storing.
        /// </summary>
        public static BootstrapListBox<TModel> HelpText<TModel>(this BootstrapListBox<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// List box text with an explicit style.
        /// </summary>
        public static BootstrapListBox<TModel> HelpText<TModel>(this BootstrapListBox<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// List box markup with an explicit style.
        /// </summary>
        public static BootstrapListBox<TModel> HelpText<TModel>(this BootstrapListBox<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Text area form: help text from metadata, shown inline.
        /// </summary>
        public static BootstrapTextArea<TModel> HelpText<TModel>(this BootstrapTextArea<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a text area.
        /// </summary>
        public static BootstrapTextArea<TModel> HelpText<TModel>(this BootstrapTextArea<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Text area markup converted with ToHtmlString.
        /// </summary>
        public static BootstrapTextArea<TModel> HelpText<TModel>(this BootstrapTextArea<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Text area text with the caller's HelpTextStyle.
        /// </summary>
        public static BootstrapTextArea<TModel> HelpText<TModel>(this BootstrapTextArea<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Text area markup with the caller's HelpTextStyle.
        /// </summary>
        public static BootstrapTextArea<TModel> HelpText<TModel>(this BootstrapTextArea<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// True/false radio pair form of the metadata lookup; one help text covers the whole pair
        /// because it sits on the pair's single _model.
        /// </summary>
        public static BootstrapRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapRadioButtonTrueFalse<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for the true/false radio pair.
        /// </summary>
        public static BootstrapRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapRadioButtonTrueFalse<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// True/false radio pair markup, stored inline after conversion.
        /// </summary>
        public static BootstrapRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapRadioButtonTrueFalse<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// True/false radio pair text with an explicit style.
        /// </summary>
        public static BootstrapRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapRadioButtonTrueFalse<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// True/false radio pair markup with an explicit style.
        /// </summary>
        public static BootstrapRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapRadioButtonTrueFalse<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Enum drop-down form: metadata help text, Inline style. This type gets HelpText but not
        /// ShowValidationMessage, which instead covers the enum input list.
        /// </summary>
        public static BootstrapDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapDropDownListFromEnum<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for an enum drop-down.
        /// </summary>
        public static BootstrapDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapDropDownListFromEnum<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Enum drop-down markup, flattened with ToHtmlString.
        /// </summary>
        public static BootstrapDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapDropDownListFromEnum<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Enum drop-down text with the caller's style.
        /// </summary>
        public static BootstrapDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapDropDownListFromEnum<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Enum drop-down markup with the caller's style.
        /// </summary>
        public static BootstrapDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapDropDownListFromEnum<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Control-group text box form of the metadata lookup; the group keeps its own type for
        /// later chained calls.
        /// </summary>
        public static BootstrapControlGroupTextBox<TModel> HelpText<TModel>(this BootstrapControlGroupTextBox<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a control-group text box, Inline style.
        /// </summary>
        public static BootstrapControlGroupTextBox<TModel> HelpText<TModel>(this BootstrapControlGroupTextBox<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group text box markup converted to a string; null html throws before any change.
        /// </summary>
        public static BootstrapControlGroupTextBox<TModel> HelpText<TModel>(this BootstrapControlGroupTextBox<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group text box text with an explicit style.
        /// </summary>
        public static BootstrapControlGroupTextBox<TModel> HelpText<TModel>(this BootstrapControlGroupTextBox<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Control-group text box markup with an explicit style.
        /// </summary>
        public static BootstrapControlGroupTextBox<TModel> HelpText<TModel>(this BootstrapControlGroupTextBox<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Control-group password form: metadata help text, inline.
        /// </summary>
        public static BootstrapControlGroupPassword<TModel> HelpText<TModel>(this BootstrapControlGroupPassword<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a control-group password box.
        /// </summary>
        public static BootstrapControlGroupPassword<TModel> HelpText<TModel>(this BootstrapControlGroupPassword<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group password markup, flattened before storing.
        /// </summary>
        public static BootstrapControlGroupPassword<TModel> HelpText<TModel>(this BootstrapControlGroupPassword<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group password text with the caller's style.
        /// </summary>
        public static BootstrapControlGroupPassword<TModel> HelpText<TModel>(this BootstrapControlGroupPassword<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Control-group password markup with the caller's style.
        /// </summary>
        public static BootstrapControlGroupPassword<TModel> HelpText<TModel>(this BootstrapControlGroupPassword<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Control-group check box form of the metadata lookup.
        /// </summary>
        public static BootstrapControlGroupCheckBox<TModel> HelpText<TModel>(this BootstrapControlGroupCheckBox<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a control-group check box.
        /// </summary>
        public static BootstrapControlGroupCheckBox<TModel> HelpText<TModel>(this BootstrapControlGroupCheckBox<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group check box markup, stored inline.
        /// </summary>
        public static BootstrapControlGroupCheckBox<TModel> HelpText<TModel>(this BootstrapControlGroupCheckBox<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group check box text with an explicit style.
        /// </summary>
        public static BootstrapControlGroupCheckBox<TModel> HelpText<TModel>(this BootstrapControlGroupCheckBox<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Control-group check box markup with an explicit style.
        /// </summary>
        public static BootstrapControlGroupCheckBox<TModel> HelpText<TModel>(this BootstrapControlGroupCheckBox<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Control-group radio button form: metadata help text, Inline style.
        /// </summary>
        public static BootstrapControlGroupRadioButton<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButton<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a control-group radio button.
        /// </summary>
        public static BootstrapControlGroupRadioButton<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButton<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group radio button markup converted with ToHtmlString.
        /// </summary>
        public static BootstrapControlGroupRadioButton<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButton<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group radio button text with a caller-chosen style.
        /// </summary>
        public static BootstrapControlGroupRadioButton<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButton<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Control-group radio button markup with a caller-chosen style.
        /// </summary>
        public static BootstrapControlGroupRadioButton<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButton<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Control-group drop-down list form of the metadata lookup.
        /// </summary>
        public static BootstrapControlGroupDropDownList<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownList<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a control-group drop-down list.
        /// </summary>
        public static BootstrapControlGroupDropDownList<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownList<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group drop-down list markup, flattened and stored inline.
        /// </summary>
        public static BootstrapControlGroupDropDownList<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownList<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group drop-down list text with an explicit style.
        /// </summary>
        public static BootstrapControlGroupDropDownList<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownList<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Control-group drop-down list markup with an explicit style.
        /// </summary>
        public static BootstrapControlGroupDropDownList<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownList<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Control-group file input form: help text from metadata, inline.
        /// </summary>
        public static BootstrapControlGroupFile<TModel> HelpText<TModel>(this BootstrapControlGroupFile<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a control-group file input.
        /// </summary>
        public static BootstrapControlGroupFile<TModel> HelpText<TModel>(this BootstrapControlGroupFile<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group file input markup, converted before storing.
        /// </summary>
        public static BootstrapControlGroupFile<TModel> HelpText<TModel>(this BootstrapControlGroupFile<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group file input text with the caller's style.
        /// </summary>
        public static BootstrapControlGroupFile<TModel> HelpText<TModel>(this BootstrapControlGroupFile<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Control-group file input markup with the caller's style.
        /// </summary>
        public static BootstrapControlGroupFile<TModel> HelpText<TModel>(this BootstrapControlGroupFile<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Control-group list box form of the metadata lookup.
        /// </summary>
        public static BootstrapControlGroupListBox<TModel> HelpText<TModel>(this BootstrapControlGroupListBox<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a control-group list box.
        /// </summary>
        public static BootstrapControlGroupListBox<TModel> HelpText<TModel>(this BootstrapControlGroupListBox<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group list box markup, stored inline after conversion.
        /// </summary>
        public static BootstrapControlGroupListBox<TModel> HelpText<TModel>(this BootstrapControlGroupListBox<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group list box text with an explicit style.
        /// </summary>
        public static BootstrapControlGroupListBox<TModel> HelpText<TModel>(this BootstrapControlGroupListBox<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Control-group list box markup with an explicit style.
        /// </summary>
        public static BootstrapControlGroupListBox<TModel> HelpText<TModel>(this BootstrapControlGroupListBox<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Control-group text area form: metadata help text, Inline style.
        /// </summary>
        public static BootstrapControlGroupTextArea<TModel> HelpText<TModel>(this BootstrapControlGroupTextArea<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a control-group text area.
        /// </summary>
        public static BootstrapControlGroupTextArea<TModel> HelpText<TModel>(this BootstrapControlGroupTextArea<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group text area markup flattened with ToHtmlString.
        /// </summary>
        public static BootstrapControlGroupTextArea<TModel> HelpText<TModel>(this BootstrapControlGroupTextArea<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group text area text with a caller-chosen style.
        /// </summary>
        public static BootstrapControlGroupTextArea<TModel> HelpText<TModel>(this BootstrapControlGroupTextArea<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Control-group text area markup with a caller-chosen style.
        /// </summary>
        public static BootstrapControlGroupTextArea<TModel> HelpText<TModel>(this BootstrapControlGroupTextArea<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Control-group true/false radio form of the metadata lookup.
        /// </summary>
        public static BootstrapControlGroupRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a control-group true/false radio pair.
        /// </summary>
        public static BootstrapControlGroupRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group true/false radio markup, stored inline.
        /// </summary>
        public static BootstrapControlGroupRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group true/false radio text with an explicit style.
        /// </summary>
        public static BootstrapControlGroupRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Control-group true/false radio markup with an explicit style.
        /// </summary>
        public static BootstrapControlGroupRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Control-group enum drop-down form: help text from metadata, shown inline.
        /// </summary>
        public static BootstrapControlGroupDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownListFromEnum<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a control-group enum drop-down.
        /// </summary>
        public static BootstrapControlGroupDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownListFromEnum<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group enum drop-down markup, converted before storing.
        /// </summary>
        public static BootstrapControlGroupDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownListFromEnum<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Control-group enum drop-down text with the caller's style.
        /// </summary>
        public static BootstrapControlGroupDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownListFromEnum<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Control-group enum drop-down markup with the caller's style.
        /// </summary>
        public static BootstrapControlGroupDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownListFromEnum<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Display-text group form: it takes help text from metadata like the input controls, so
        /// read-only groups can carry help text as well.
        /// </summary>
        public static BootstrapControlGroupDisplayText<TModel> HelpText<TModel>(this BootstrapControlGroupDisplayText<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a display-text group.
        /// </summary>
        public static BootstrapControlGroupDisplayText<TModel> HelpText<TModel>(this BootstrapControlGroupDisplayText<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Display-text group markup, flattened with ToHtmlString.
        /// </summary>
        public static BootstrapControlGroupDisplayText<TModel> HelpText<TModel>(this BootstrapControlGroupDisplayText<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Display-text group text with an explicit style.
        /// </summary>
        public static BootstrapControlGroupDisplayText<TModel> HelpText<TModel>(this BootstrapControlGroupDisplayText<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Display-text group markup with an explicit style.
        /// </summary>
        public static BootstrapControlGroupDisplayText<TModel> HelpText<TModel>(this BootstrapControlGroupDisplayText<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }

        /// <summary>
        /// Plain text group form of the metadata lookup, stored inline.
        /// </summary>
        public static BootstrapControlGroupText<TModel> HelpText<TModel>(this BootstrapControlGroupText<TModel> input)
        {
            input._model.helpText = new BootstrapHelpText(input._model.metadata.GetHelpTextFromMetadata(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Literal help text for a text group.
        /// </summary>
        public static BootstrapControlGroupText<TModel> HelpText<TModel>(this BootstrapControlGroupText<TModel> input, string text)
        {
            input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Text group markup converted to a string; null html throws NullReferenceException.
        /// </summary>
        public static BootstrapControlGroupText<TModel> HelpText<TModel>(this BootstrapControlGroupText<TModel> input, System.Web.IHtmlString html)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Inline);
            return input;
        }

        /// <summary>
        /// Text group text with the caller's HelpTextStyle.
        /// </summary>
        public static BootstrapControlGroupText<TModel> HelpText<TModel>(this BootstrapControlGroupText<TModel> input, string text, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(text, style);
            return input;
        }

        /// <summary>
        /// Text group markup with the caller's HelpTextStyle, the last HelpText overload.
        /// </summary>
        public static BootstrapControlGroupText<TModel> HelpText<TModel>(this BootstrapControlGroupText<TModel> input, System.Web.IHtmlString html, HelpTextStyle style)
        {
            input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), style);
            return input;
        }
        #endregion

        #region Icon Extensions
        /// <summary>
        /// Wraps the Icons value in a new Icon and passes it to the box's two-argument PrependIcon
        /// with null as the second argument. That call takes an Icon, not Icons, so it binds to
        /// that other member rather than back to this extension; its return value is dropped and
        /// the original box is returned.
        /// </summary>
        public static BootstrapTextBox<TModel> PrependIcon<TModel>(this BootstrapTextBox<TModel> input, Icons icon)
        {
            input.PrependIcon(new Icon(icon), null);
            return input;
        }
        /// <summary>
        /// isWhite goes into the Icon constructor; the one-argument overload above calls Icon(icon)
        /// and so leaves that choice to Icon's own default.
        /// </summary>
        public static BootstrapTextBox<TModel> PrependIcon<TModel>(this BootstrapTextBox<TModel> input, Icons icon, bool isWhite)
        {
            input.PrependIcon(new Icon(icon, isWhite), null);
            return input;
        }

        /// <summary>
        /// Append counterpart for the text box, using the two-argument AppendIcon with null in the
        /// same way as PrependIcon.
        /// </summary>
        public static BootstrapTextBox<TModel> AppendIcon<TModel>(this BootstrapTextBox<TModel> input, Icons icon)
        {
            input.AppendIcon(new Icon(icon), null);
            return input;
        }
        /// <summary>
        /// Append with an explicit isWhite flag passed to the Icon constructor.
        /// </summary>
        public static BootstrapTextBox<TModel> AppendIcon<TModel>(this BootstrapTextBox<TModel> input, Icons icon, bool isWhite)
        {
            input.AppendIcon(new Icon(icon, isWhite), null);
            return input;
        }

        /// <summary>
        /// Password box form: the glyph is wrapped in an Icon and passed to PrependIcon with a null
        /// second argument.
        /// </summary>
        public static BootstrapPassword<TModel> PrependIcon<TModel>(this BootstrapPassword<TModel> input, Icons icon)
        {
            input.PrependIcon(new Icon(icon), null);
            return input;
        }
        /// <summary>
        /// Password box prepend with the isWhite flag.
        /// </summary>
        public static BootstrapPassword<TModel> PrependIcon<TModel>(this BootstrapPassword<TModel> input, Icons icon, bool isWhite)
        {
            input.PrependIcon(new Icon(icon, isWhite), null);
            return input;
        }

        /// <summary>
        /// Password box append with the default Icon.
        /// </summary>
        public static BootstrapPassword<TModel> AppendIcon<TModel>(this BootstrapPassword<TModel> input, Icons icon)
        {
            input.AppendIcon(new Icon(icon), null);
            return input;
        }
        /// <summary>
        /// Password box append with the isWhite flag.
        /// </summary>
        public static BootstrapPassword<TModel> AppendIcon<TModel>(this BootstrapPassword<TModel> input, Icons icon, bool isWhite)
        {
            input.AppendIcon(new Icon(icon, isWhite), null);
            return input;
        }

        /// <summary>
        /// Drop-down list prepend; the inner call's result is ignored and the list itself is
        /// returned.
        /// </summary>
        public static BootstrapDropDownList<TModel> PrependIcon<TModel>(this BootstrapDropDownList<TModel> input, Icons icon)
        {
            input.PrependIcon(new Icon(icon), null);
            return input;
        }
        /// <summary>
        /// Drop-down list prepend with the isWhite flag.
        /// </summary>
        public static BootstrapDropDownList<TModel> PrependIcon<TModel>(this BootstrapDropDownList<TModel> input, Icons icon, bool isWhite)
        {
            input.PrependIcon(new Icon(icon, isWhite), null);
            return input;
        }

        /// <summary>
        /// Drop-down list append with the default Icon.
        /// </summary>
        public static BootstrapDropDownList<TModel> AppendIcon<TModel>(this BootstrapDropDownList<TModel> input, Icons icon)
        {
            input.AppendIcon(new Icon(icon), null);
            return input;
        }

        /// <summary>
        /// Drop-down list append with the isWhite flag.
        /// </summary>
        public static BootstrapDropDownList<TModel> AppendIcon<TModel>(this BootstrapDropDownList<TModel> input, Icons icon, bool isWhite)
        {
            input.AppendIcon(new Icon(icon, isWhite), null);
            return input;
        }

        /// <summary>
        /// Control-group text box prepend, returning the group type so chaining continues with
        /// group methods.
        /// </summary>
        public static BootstrapControlGroupTextBox<TModel> PrependIcon<TModel>(this BootstrapControlGroupTextBox<TModel> input, Icons icon)
        {
            input.PrependIcon(new Icon(icon), null);
            return input;
        }
        /// <summary>
        /// Control-group text box prepend with the isWhite flag.
        /// </summary>
        public static BootstrapControlGroupTextBox<TModel> PrependIcon<TModel>(this BootstrapControlGroupTextBox<TModel> input, Icons icon, bool isWhite)
        {
            input.PrependIcon(new Icon(icon, isWhite), null);
            return input;
        }

        /// <summary>
        /// Control-group text box append with the default Icon.
        /// </summary>
        public static BootstrapControlGroupTextBox<TModel> AppendIcon<TModel>(this BootstrapControlGroupTextBox<TModel> input, Icons icon)
        {
            input.AppendIcon(new Icon(icon), null);
            return input;
        }
        /// <summary>
        /// Control-group text box append with the isWhite flag.
        /// </summary>
        public static BootstrapControlGroupTextBox<TModel> AppendIcon<TModel>(this BootstrapControlGroupTextBox<TModel> input, Icons icon, bool isWhite)
        {
            input.AppendIcon(new Icon(icon, isWhite), null);
            return input;
        }

        /// <summary>
        /// Control-group password prepend with the default Icon.
        /// </summary>
        public static BootstrapControlGroupPassword<TModel> PrependIcon<TModel>(this BootstrapControlGroupPassword<TModel> input, Icons icon)
        {
            input.PrependIcon(new Icon(icon), null);
            return input;
        }
        /// <summary>
        /// Control-group password prepend with the isWhite flag.
        /// </summary>
        public static BootstrapControlGroupPassword<TModel> PrependIcon<TModel>(this BootstrapControlGroupPassword<TModel> input, Icons icon, bool isWhite)
        {
            input.PrependIcon(new Icon(icon, isWhite), null);
            return input;
        }

        /// <summary>
        /// Control-group password append with the default Icon.
        /// </summary>
        public static BootstrapControlGroupPassword<TModel> AppendIcon<TModel>(this BootstrapControlGroupPassword<TModel> input, Icons icon)
        {
            input.AppendIcon(new Icon(icon), null);
            return input;
        }
        /// <summary>
        /// Control-group password append with the isWhite flag.
        /// </summary>
        public static BootstrapControlGroupPassword<TModel> AppendIcon<TModel>(this BootstrapControlGroupPassword<TModel> input, Icons icon, bool isWhite)
        {
            input.AppendIcon(new Icon(icon, isWhite), null);
            return input;
        }

        /// <summary>
        /// Control-group drop-down list prepend with the default Icon.
        /// </summary>
        public static BootstrapControlGroupDropDownList<TModel> PrependIcon<TModel>(this BootstrapControlGroupDropDownList<TModel> input, Icons icon)
        {
            input.PrependIcon(new Icon(icon), null);
            return input;
        }
        /// <summary>
        /// Control-group drop-down list prepend with the isWhite flag.
        /// </summary>
        public static BootstrapControlGroupDropDownList<TModel> PrependIcon<TModel>(this BootstrapControlGroupDropDownList<TModel> input, Icons icon, bool isWhite)
        {
            input.PrependIcon(new Icon(icon, isWhite), null);
            return input;
        }

        /// <summary>
        /// Control-group drop-down list append with the default Icon.
        /// </summary>
        public static BootstrapControlGroupDropDownList<TModel> AppendIcon<TModel>(this BootstrapControlGroupDropDownList<TModel> input, Icons icon)
        {
            input.AppendIcon(new Icon(icon), null);
            return input;
        }

        /// <summary>
        /// Control-group drop-down list append with the isWhite flag, the last of the input icon
        /// overloads.
        /// </summary>
        public static BootstrapControlGroupDropDownList<TModel> AppendIcon<TModel>(this BootstrapControlGroupDropDownList<TModel> input, Icons icon, bool isWhite)
        {
            input.AppendIcon(new Icon(icon, isWhite), null);
            return input;
        }

        /// <summary>
        /// Links, buttons and action link buttons use SetPrependIcon with a single Icon argument
        /// instead of the two-argument PrependIcon used by the inputs; the link itself is returned
        /// for chaining.
        /// </summary>
        public static BootstrapActionLink PrependIcon(this BootstrapActionLink input, Icons icon)
        {
            input.SetPrependIcon(new Icon(icon));
            return input;
        }

        /// <summary>
        /// Action link prepend with the isWhite flag handed to the Icon constructor.
        /// </summary>
        public static BootstrapActionLink PrependIcon(this BootstrapActionLink input, Icons icon, bool isWhite)
        {
            input.SetPrependIcon(new Icon(icon, isWhite));
            return input;
        }

        /// <summary>
        /// Action link append through SetAppendIcon with the default Icon.
        /// </summary>
        public static BootstrapActionLink AppendIcon(this BootstrapActionLink input, Icons icon)
        {
            input.SetAppendIcon(new Icon(icon));
            return input;
        }

        /// <summary>
        /// Action link append with the isWhite flag.
        /// </summary>
        public static BootstrapActionLink AppendIcon(this BootstrapActionLink input, Icons icon, bool isWhite)
        {
            input.SetAppendIcon(new Icon(icon, isWhite));
            return input;
        }

        /// <summary>
        /// Button prepend through SetPrependIcon; generic over TModel because BootstrapButton is.
        /// </summary>
        public static BootstrapButton<TModel> PrependIcon<TModel>(this BootstrapButton<TModel> input, Icons icon)
        {
            input.SetPrependIcon(new Icon(icon));
            return input;
        }

        /// <summary>
        /// Button prepend with the isWhite flag.
        /// </summary>
        public static BootstrapButton<TModel> PrependIcon<TModel>(this BootstrapButton<TModel> input, Icons icon, bool isWhite)
        {
            input.SetPrependIcon(new Icon(icon, isWhite));
            return input;
        }

        /// <summary>
        /// Button append through SetAppendIcon.
        /// </summary>
        public static BootstrapButton<TModel> AppendIcon<TModel>(this BootstrapButton<TModel> input, Icons icon)
        {
            input.SetAppendIcon(new Icon(icon));
            return input;
        }

        /// <summary>
        /// Button append with the isWhite flag.
        /// </summary>
        public static BootstrapButton<TModel> AppendIcon<TModel>(this BootstrapButton<TModel> input, Icons icon, bool isWhite)
        {
            input.SetAppendIcon(new Icon(icon, isWhite));
            return input;
        }

        /// <summary>
        /// Action link button prepend; non-generic like its Style overload.
        /// </summary>
        public static BootstrapActionLinkButton PrependIcon(this BootstrapActionLinkButton input, Icons icon)
        {
            input.SetPrependIcon(new Icon(icon));
            return input;
        }

        /// <summary>
        /// Action link button prepend with the isWhite flag.
        /// </summary>
        public static BootstrapActionLinkButton PrependIcon(this BootstrapActionLinkButton input, Icons icon, bool isWhite)
        {
            input.SetPrependIcon(new Icon(icon, isWhite));
            return input;
        }

        /// <summary>
        /// Action link button append with the default Icon.
        /// </summary>
        public static BootstrapActionLinkButton AppendIcon(this BootstrapActionLinkButton input, Icons icon)
        {
            input.SetAppendIcon(new Icon(icon));
            return input;
        }

        /// <summary>
        /// Action link button append with the isWhite flag.
        /// </summary>
        public static BootstrapActionLinkButton AppendIcon(this BootstrapActionLinkButton input, Icons icon, bool isWhite)
        {
            input.SetAppendIcon(new Icon(icon, isWhite));
            return input;
        }

        /// <summary>
        /// Model-bound link prepend through SetPrependIcon.
        /// </summary>
        public static BootstrapLink<TModel> PrependIcon<TModel>(this BootstrapLink<TModel> input, Icons icon)
        {
            input.SetPrependIcon(new Icon(icon));
            return input;
        }

        /// <summary>
        /// Model-bound link prepend with the isWhite flag.
        /// </summary>
        public static BootstrapLink<TModel> PrependIcon<TModel>(this BootstrapLink<TModel> input, Icons icon, bool isWhite)
        {
            input.SetPrependIcon(new Icon(icon, isWhite));
            return input;
        }

        /// <summary>
        /// Model-bound link append with the default Icon.
        /// </summary>
        public static BootstrapLink<TModel> AppendIcon<TModel>(this BootstrapLink<TModel> input, Icons icon)
        {
            input.SetAppendIcon(new Icon(icon));
            return input;
        }

        /// <summary>
        /// Model-bound link append with the isWhite flag, the last icon overload.
        /// </summary>
        public static BootstrapLink<TModel> AppendIcon<TModel>(this BootstrapLink<TModel> input, Icons icon, bool isWhite)
        {
            input.SetAppendIcon(new Icon(icon, isWhite));
            return input;
        }
        #endregion

        #region Dropdown & Nav styles
        /// <summary>
        /// Stores the ButtonStyle in the dropdown's _buttonStyle field; unlike the button Style
        /// methods, the value lives on the DropDown itself rather than on a _model.
        /// </summary>
        public static DropDown Style(this DropDown dropDown, ButtonStyle style)
        {
            dropDown._buttonStyle = style;
            return dropDown;
        }

        /// <summary>
        /// Converts the NavType to a class name with GetClassForNavType and passes it to
        /// EnsureClass on the nav, then returns the nav.
        /// </summary>
        public static Nav Style(this Nav nav, NavType type)
        {
            nav.EnsureClass(type.GetClassForNavType());
            return nav;
        }

        /// <summary>
        /// Tabs get the NavType class through SetTabsClass instead of EnsureClass, so the class
        /// goes to a tabs-specific setter rather than the general one used by Nav.Style.
        /// </summary>
        public static Tabs Style(this Tabs tabs, NavType type)
        {
            tabs.SetTabsClass(type.GetClassForNavType());
            return tabs;
        }

        /// <summary>
        /// position.ToString() yields the Direction member's name as text, which
        /// GetClassForTabsDirection turns into a class passed to EnsureClass; renaming a Direction
        /// member therefore changes the string handed to that lookup.
        /// </summary>
        public static Tabs Position(this Tabs tabs, Direction position)
        {
            tabs.EnsureClass(position.ToString().GetClassForTabsDirection());
            return tabs;
        }
        /// <summary>
        /// Opens a nested dropdown: a new DropDownBuilder is made on the same HtmlHelper with the
        /// given DropDown, an li wrapper tag and the dropdown-submenu class. The outer builder is
        /// read only for its HtmlHelper and is left unchanged.
        /// </summary>
        public static DropDownBuilder<TModel> BeginSubMenu<TModel>(this DropDownBuilder<TModel> dropDownBuilder, DropDown dropDown)
        {
            // The anonymous object is turned into a name/value dictionary by ToDictionary so it
            // can be passed as attributes; @class is needed because class is a C# keyword.
            return new DropDownBuilder<TModel>(dropDownBuilder.GetHtmlHelper(), dropDown, "li", new { @class = "dropdown-submenu" }.ToDictionary(), false);
        }
        #endregion

        #region Carousel
        /// <summary>
        /// Stores the caller's string in _prev as given; no encoding or check happens here, and
        /// null is stored like any other value.
        /// </summary>
        public static Carousel PrevHtml(this Carousel carousel, String toggleLeftButton)
        {
            carousel._prev = toggleLeftButton;
            return carousel;
        }

        /// <summary>
        /// Same as PrevHtml but for _next; each call replaces the stored string.
        /// </summary>
        public static Carousel NextHtml(this Carousel carousel, String toggleRightButton)
        {
            carousel._next = toggleRightButton;
            return carousel;
        }
        #endregion
    }
}
