using System;
using System.Collections.Generic;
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
    /// Fluent base for a single radio input. TInput is the concrete subclass, so each setter can
    /// return it and the chain keeps the subclass's own methods. Every setter writes into _model,
    /// and nothing is rendered until ToHtmlString.
    /// </summary>
    public class BootstrapRadioButtonBase<TModel, TInput> : IHtmlString

        where TInput : BootstrapRadioButtonBase<TModel, TInput>

    {

        protected HtmlHelper<TModel> html;



        /// <summary>
        /// Per-instance state that all setters mutate. Subclasses pass this same object to the
        /// renderer and to the labeled builder.
        /// </summary>
        internal BootstrapRadioButtonModel _model = new BootstrapRadioButtonModel();



        /// <summary>
        /// The value is the one this radio submits. Several radios usually share one htmlFieldName
        /// and differ only by value.
        /// </summary>
        public BootstrapRadioButtonBase(HtmlHelper<TModel> html, string htmlFieldName, object value, ModelMetadata metadata)

        {

            this.html = html;



            _model.htmlFieldName = htmlFieldName;

            _model.value = value;

            _model.metadata = metadata;

        }



        /// <summary>

        /// The id of the radio input

        /// (make sure to use if you have 2 elements with the same field name on a page)

        /// </summary>

        /// <param name="id">the id</param>

        /// <returns></returns>

        public TInput Id(string id)

        {

            _model.id = id;



            // This cast is valid only because the generic constraint requires TInput to derive
            // from this class. It holds for every setter below.
            return (TInput)this;

        }



        /// <summary>

        /// Determines whether the input radio is checked

        /// </summary>

        /// <param name="isChecked">true if checked</param>

        /// <returns></returns>

        public TInput IsChecked(bool isChecked)

        {

            _model.isChecked = isChecked;



            return (TInput)this;

        }



        /// <summary>

        /// Determines whether the input is readonly

        /// </summary>

        /// <param name="isReadonly">is readonly</param>

        /// <returns></returns>

        public TInput Readonly(bool isReadonly = true)

        {

            // Passing false adds nothing, and it does not remove a readonly attribute that an
            // earlier call added.
            if (isReadonly)

                _model.htmlAttributes.AddOrReplace("readonly", "readonly");



            return (TInput)this;

        }



        /// <summary>

        /// Determines whether the input is disabled

        /// </summary>

        /// <param name="isDisabled">true if disabled</param>

        /// <returns></returns>

        public TInput Disabled(bool isDisabled = true)

        {

            // Like Readonly, false leaves any earlier disabled attribute in place.
            if (isDisabled)

                _model.htmlAttributes.AddOrReplace("disabled", "disabled");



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

            // The lambda is turned into the prefixed field name the view would render, so it
            // matches the name of the tracked input inside nested templates. The name is then
            // attribute-encoded.
            var expressionText = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));



            _model.htmlAttributes.AddOrReplace("data-disabled-depends-on", expressionText);

            // Only one value is supported here. Calling again replaces both attributes instead of
            // adding a second dependency.
            _model.htmlAttributes.AddOrReplace("data-disabled-depends-val", value);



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

            // Wraps the single value in a one-element array, so both overloads emit the same
            // attributes.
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



            _model.htmlAttributes.AddOrReplace("data-visible-depends-on", expressionText);

            // Several values are joined with a pipe, for example {"A","B"} becomes "A|B". A value
            // that itself contains a pipe cannot be told apart from two values.
            _model.htmlAttributes.AddOrReplace("data-visible-depends-val", string.Join("|", values));



            // The speed attribute is written only when a speed is given. Otherwise any speed set
            // by an earlier call stays on the input.
            if (!string.IsNullOrEmpty(speed))

                _model.htmlAttributes.AddOrReplace("data-visible-depends-speed", speed);



            return (TInput)this;

        }



        /// <summary>

        /// Internal html attributes of the radio button inputs

        /// </summary>

        /// <param name="htmlAttributes">dictionary of attributes</param>

        /// <returns></returns>

        public TInput HtmlAttributes(IDictionary<string, object> htmlAttributes)

        {

            // Merges into the existing attributes rather than replacing the whole set. Attributes
            // set earlier by other setters survive unless the same key is given here.
            _model.htmlAttributes.MergeHtmlAttributes(htmlAttributes);



            return (TInput)this;

        }



        /// <summary>

        /// Internal html attributes of the radio button inputs

        /// (overload for anonymous object)

        /// </summary>

        /// <param name="htmlAttributes">anonymous object of attributes</param>

        /// <returns></returns>

        public TInput HtmlAttributes(object htmlAttributes)

        {

            _model.htmlAttributes.MergeHtmlAttributes(htmlAttributes.ToDictionary());



            return (TInput)this;

        }        /// <summary>

        /// Css class of the input

        /// </summary>

        /// <param name="cssClass">css class</param>

        /// <returns></returns>

        public TInput Class(string cssClass)

        {

            // Adds to the existing class list instead of overwriting it, so classes added by the
            // renderer or by earlier calls are kept.
            _model.htmlAttributes.AddOrMergeCssClass("class", cssClass);



            return (TInput)this;

        }



        /// <summary>

        /// Puts the data-* attributes in the control

        /// that point to external data (ajax and such) or

        /// attributes used to do antoher kind of magic behaviors

        /// </summary>

        /// <param name="htmlDataAttributes">an anon obj with the data-* attributes and it's value</param>

        /// <returns></returns>

        public TInput Data(object htmlDataAttributes)

        {

            // The anonymous object is first turned into data-* attributes before merging.
            _model.htmlAttributes.MergeHtmlAttributes(htmlDataAttributes.ToHtmlDataAttributes());



            return (TInput)this;

        }



        /// <summary>

        /// Determines the tooltip appearence (placement, title, delay, trigger...)

        /// </summary>

        /// <param name="tooltip">expression to build the tooltip (.NET 4.0 does not have optional parms)</param>

        /// <returns></returns>

        public TInput Tooltip(Tooltip tooltip)

        {

            _model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());



            return (TInput)this;

        }



        /// <summary>

        /// Adds a tooltip with the text

        /// </summary>

        /// <param name="title">the title/text of the tooltip</param>

        /// <returns></returns>

        public TInput Tooltip(string title)

        {

            _model.htmlAttributes.MergeHtmlAttributes(new Tooltip(title).ToDictionary());



            return (TInput)this;

        }



        public TInput ShowValidationMessage(bool displayValidationMessage)

        {

            _model.displayValidationMessage = displayValidationMessage;



            // The help text style follows the Bootstrap version: inline for version 2, block
            // otherwise. Passing false keeps whatever style was set before, though the message is
            // hidden.
            if (displayValidationMessage)

                _model.validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;



            return (TInput)this;

        }



        /// <summary>

        /// Makes the focus of the control on page load

        /// </summary>

        /// <param name="isFocused">true if focused</param>

        /// <returns></returns>

        public TInput AutoFocus(bool isFocused = true)

        {

            if (isFocused)

            {

                // A null value is used so that autofocus is emitted as a bare boolean attribute.
                _model.htmlAttributes.MergeHtmlAttributes(new Dictionary<string, object> { { "autofocus", null } });

            }



            return (TInput)this;

        }        [EditorBrowsable(EditorBrowsableState.Never)]

        public virtual string ToHtmlString()

        {

            // This single radio is rendered without a label or group wrapper. Subclasses override
            // this to add the group markup.
            return Renderer<TModel>.RenderRadioButton(html, _model);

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
