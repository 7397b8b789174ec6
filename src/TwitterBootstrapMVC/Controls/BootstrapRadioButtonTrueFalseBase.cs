using System;
using System.ComponentModel;

using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;

using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Fluent base for a pair of yes/no radios bound to one field. Most state-changing setters
    /// apply to both inputs, so the two stay consistent. Tooltip settings go on the shared
    /// container instead.
    /// </summary>
    public class BootstrapRadioButtonTrueFalseBase<TModel, TInput> : IHtmlString

        where TInput : BootstrapRadioButtonTrueFalseBase<TModel, TInput>

    {

        protected HtmlHelper<TModel> html;



        /// <summary>
        /// Holds separate attribute sets for the true input, the false input, their labels and the
        /// container that wraps them.
        /// </summary>
        internal BootstrapRadioButtonTrueFalseModel _model = new BootstrapRadioButtonTrueFalseModel();



        public BootstrapRadioButtonTrueFalseBase(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata)

        {

            this.html = html;



            _model.htmlFieldName = htmlFieldName;

            _model.metadata = metadata;

        }



        /// <summary>

        /// Determines the values of the inputs, if different from the default true=true false=false

        /// </summary>

        /// <param name="trueValue">value of the true input</param>

        /// <param name="falseValue">value of the false input</param>

        /// <returns></returns>

        public TInput InputsValues(object trueValue, object falseValue)

        {

            // These values replace the defaults that the renderer would otherwise use for the two
            // inputs.
            _model.inputTrueValue = trueValue;

            _model.inputFalseValue = falseValue;



            return (TInput)this;

        }



        /// <summary>

        /// Internal html attributes of the true input

        /// </summary>

        /// <param name="htmlAttributes">anon object of attributes</param>

        /// <returns></returns>

        public TInput HtmlAttributesInputTrue(object htmlAttributes)

        {

            // The attributes are assigned, not merged, so any readonly, disabled or dependency
            // attributes added earlier to this input are discarded. Call this before those
            // setters.
            _model.htmlAttributesInputTrue = htmlAttributes.ToDictionary();



            return (TInput)this;

        }



        /// <summary>

        /// Internal html attributes of the false input

        /// </summary>

        /// <param name="htmlAttributes">anon object of attributes</param>

        /// <returns></returns>

        public TInput HtmlAttributesInputFalse(object htmlAttributes)

        {

            // This also replaces the whole set, so call it before any setter that adds to the
            // false input's attributes.
            _model.htmlAttributesInputFalse = htmlAttributes.ToDictionary();



            return (TInput)this;

        }





        /// <summary>

        /// Determines whether the input is readonly

        /// </summary>

        /// <param name="isReadonly">is readonly</param>

        /// <returns></returns>

        public TInput Readonly(bool isReadonly = true)

        {

            // Both inputs are marked together. False adds nothing and keeps earlier settings.
            if (isReadonly)

            {

                _model.htmlAttributesInputTrue.AddOrReplace("readonly", "readonly");

                _model.htmlAttributesInputFalse.AddOrReplace("readonly", "readonly");

            }



            return (TInput)this;

        }



        /// <summary>

        /// Determines whether the input is disabled

        /// </summary>

        /// <param name="isDisabled">true if disabled</param>

        /// <returns></returns>

        public TInput Disabled(bool isDisabled = true)

        {

            // Both radios get disabled together, so a user cannot pick only one side. Passing
            // false does not undo an earlier call.
            if (isDisabled)

            {

                _model.htmlAttributesInputTrue.AddOrReplace("disabled", "disabled");

                _model.htmlAttributesInputFalse.AddOrReplace("disabled", "disabled");

            }



            return (TInput)this;

        }



        /// <summary>

        /// Determines whether the input disabled dependency exists

        /// </summary>

        /// <typeparam name="TValue">the type of the property</typeparam>

        /// <param name="expression">Lambda expression of the property to track</param>

        /// <param name="value">the related value of the property</param>

        /// <returns></returns>

        public TInput DisabledDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string value)

        {

            // The name is resolved the same way as in the single radio, including the template
            // prefix, and then attribute-encoded.
            var expressionText = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));



            _model.htmlAttributesInputTrue.AddOrReplace("data-disabled-depends-on", expressionText);

            _model.htmlAttributesInputTrue.AddOrReplace("data-disabled-depends-val", value);



            // Both inputs carry the same dependency, so the pair is enabled or disabled as one.
            _model.htmlAttributesInputFalse.AddOrReplace("data-disabled-depends-on", expressionText);

            _model.htmlAttributesInputFalse.AddOrReplace("data-disabled-depends-val", value);



            return (TInput)this;

        }



        /// <summary>

        /// Determines whether the input visible dependency exists

        /// </summary>

        /// <typeparam name="TValue">the type of the property</typeparam>

        /// <param name="expression">Lambda expression of the property to track</param>

        /// <param name="value">the related value of the property</param>

        /// <param name="speed">the speed to display/hide the input (optional 'slow'</param>

        /// <returns></returns>

        public TInput VisibleDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string value, string speed = null)

        {

            // The single value is sent through the array overload so the attribute format stays
            // the same.
            return VisibleDependsOn<TValue>(expression, new[] { value }, speed);

        }



        /// <summary>

        /// Determines whether the control visible dependency exists

        /// </summary>

        /// <typeparam name="TValue">the type of the property</typeparam>

        /// <param name="expression">Lambda expression of the property to track</param>

        /// <param name="values">the related value of the property</param>

        /// <param name="speed">the speed to display/hide the control (optional 'slow'</param>

        /// <returns></returns>

        public TInput VisibleDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string[] values, string speed = null)

        {

            var expressionText = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));



            _model.htmlAttributesInputTrue.AddOrReplace("data-visible-depends-on", expressionText);

            // Multiple values are pipe-joined, for example {"1","2"} becomes "1|2".
            _model.htmlAttributesInputTrue.AddOrReplace("data-visible-depends-val", string.Join("|", values));



            if (!string.IsNullOrEmpty(speed))

                _model.htmlAttributesInputTrue.AddOrReplace("data-visible-depends-speed", speed);



            // The same attributes are repeated on the false input so both radios show and hide
            // together.
            _model.htmlAttributesInputFalse.AddOrReplace("data-visible-depends-on", expressionText);

            _model.htmlAttributesInputFalse.AddOrReplace("data-visible-depends-val", string.Join("|", values));



            if (!string.IsNullOrEmpty(speed))

                _model.htmlAttributesInputFalse.AddOrReplace("data-visible-depends-speed", speed);



            return (TInput)this;

        }        /// <summary>

        /// Internal html attributes of the radio button inputs true labels

        /// </summary>

        /// <param name="htmlAttributes">anonymous object of attributes</param>

        /// <returns></returns>

        public TInput HtmlAttributesLabelTrue(object htmlAttributes)

        {

            // This replaces any label attributes set earlier instead of merging with them.
            _model.htmlAttributesLabelTrue = htmlAttributes.ToDictionary();



            return (TInput)this;

        }



        /// <summary>

        /// Internal html attributes of the radio button inputs false labels

        /// </summary>

        /// <param name="htmlAttributes">anonymous object of attributes</param>

        /// <returns></returns>

        public TInput HtmlAttributesLabelFalse(object htmlAttributes)

        {

            _model.htmlAttributesLabelFalse = htmlAttributes.ToDictionary();



            return (TInput)this;

        }



        /// <summary>

        /// Determines the text of the input labels, if different from the resource

        /// </summary>

        /// <param name="trueText">text of the true input</param>

        /// <param name="falseText">text of the false input</param>

        /// <returns></returns>

        public TInput InputLabelsText(string trueText, string falseText)

        {

            // Either text replaces the resource text the summary mentions. Both are set on every
            // call.
            _model.labelTrueText = trueText;

            _model.labelFalseText = falseText;



            return (TInput)this;

        }



        /// <summary>

        /// Determines the tooltip appearence (placement, title, delay, trigger...)

        /// </summary>

        /// <param name="tooltip">expression to build the tooltip (.NET 4.0 does not have optional parms)</param>

        /// <returns></returns>

        public TInput Tooltip(Tooltip tooltip)

        {

            // The tooltip goes on the wrapper around both inputs, not on either input, so one
            // tooltip covers the pair.
            _model.htmlAttributesInputsContainer.MergeHtmlAttributes(tooltip.ToDictionary());



            return (TInput)this;

        }



        /// <summary>

        /// Adds a tooltip with the text

        /// </summary>

        /// <param name="title">the title/text of the tooltip</param>

        /// <returns></returns>

        public TInput Tooltip(string title)

        {

            _model.htmlAttributesInputsContainer.MergeHtmlAttributes(new Tooltip(title).ToDictionary());



            return (TInput)this;

        }



        public TInput ShowValidationMessage(bool displayValidationMessage)

        {

            _model.displayValidationMessage = displayValidationMessage;



            // Inline style for Bootstrap 2, block style for later versions. False leaves the
            // earlier style unchanged.
            if (displayValidationMessage)

                _model.validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;



            return (TInput)this;

        }        [EditorBrowsable(EditorBrowsableState.Never)]

        public virtual string ToHtmlString()

        {

            // Renders both inputs with their labels, without the form group wrapper.
            return Renderer<TModel>.RenderRadioButtonTrueFalse(html, _model);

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



        [EditorBrowsable(EditorBrowsableState.Never)]

        public new Type GetType()

        {

            return base.GetType();

        }

    }
}
