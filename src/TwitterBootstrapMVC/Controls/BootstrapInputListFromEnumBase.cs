using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// The constraint lets each fluent method return the derived builder type, so chained calls
    /// keep access to subclass members. The (TInput)this casts hold only when a subclass passes
    /// itself as TInput. Implementing IHtmlString lets Razor write the result without HTML-encoding
    /// it.
    /// </summary>
    public class BootstrapInputListFromEnumBase<TModel, TInput> : IHtmlString where TInput : BootstrapInputListFromEnumBase<TModel, TInput>
    {
        protected HtmlHelper<TModel> html;
        internal BootstrapInputListFromEnumModel _model = new BootstrapInputListFromEnumModel();

        public BootstrapInputListFromEnumBase(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, BootstrapInputType inputType, Type enumType)
        {
            this.html = html;
            _model.htmlFieldName = htmlFieldName;
            _model.metadata = metadata;
            _model.inputType = inputType;
            _model.EnumType = enumType;
        }

        #region Rendering

        /// <summary>
        ///     Display input items in columns
        /// </summary>
        /// <param name="numberOfColumns">Number of Columns</param>
        /// <param name="columnPixelWidth">Pixel width defined to each column</param>
        public TInput DisplayInColumns(int numberOfColumns, int columnPixelWidth)
        {
            _model.numberOfColumns = numberOfColumns;
            _model.columnPixelWidth = columnPixelWidth;
            return (TInput)this;
        }

        /// <summary>
        ///     Display input items in columns
        /// </summary>
        /// <param name="numberOfColumns">Number of Columns</param>
        /// <param name="columnPixelWidth">Pixel width defined to each column</param>
        /// <param name="condition">A boolean conditional value to define the behaviour</param>
        public TInput DisplayInColumns(int numberOfColumns, int columnPixelWidth, bool condition)
        {
            _model.numberOfColumns = numberOfColumns;
            _model.columnPixelWidth = columnPixelWidth;
            // The two-argument overload does not touch this condition, so it keeps whatever value
            // it had before.
            _model.displayInColumnsCondition = condition;
            return (TInput)this;
        }

        /// <summary>
        ///     Display input items as inline-blocks
        /// </summary>
        /// <param name="marginRightPx">
        ///     Optional parameter to define the amount of pixel space between inline-blocks. Default is 0
        /// </param>
        public TInput DisplayInlineBlock(int marginRightPx = 0)
        {
            _model.displayInlineBlock = true;
            _model.marginRightPx = marginRightPx;
            return (TInput)this;
        }

        /// <summary>
        ///     Do not show the model validation message
        /// </summary>
        /// <param name="displayValidationMessage">False will hide the help text</param>
        public TInput ShowValidationMessage(bool displayValidationMessage)
        {
            _model.displayValidationMessage = displayValidationMessage;
            // The style is set only when showing the message: inline for version 2 and block
            // otherwise. Hiding the message leaves the earlier style unchanged.
            if (displayValidationMessage)
                _model.validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;
            return (TInput)this;
        }

        #endregion

        #region Input HTML Attributes

        /// <summary>
        ///     Provide custom css class to input
        /// </summary>
        /// <param name="cssClass">Style class to the input field</param>
        public TInput InputClass(string cssClass)
        {
            _model.inputHtmlAttributes.AddOrMergeCssClass("class", cssClass);
            return (TInput)this;
        }

        #region Data Attributes

        /// <summary>
        ///     Provide custom custom data attributes to the input
        /// </summary>
        /// <param name="htmlDataAttributes">
        ///     A dynamic list of data-name="value" parameters, e.g. new { data-awesome =
        ///     "awesome" }
        /// </param>
        public TInput InputData(object htmlDataAttributes)
        {
            _model.inputHtmlAttributes.MergeHtmlAttributes(htmlDataAttributes.ToHtmlDataAttributes());
            return (TInput)this;
        }

        /// <summary>
        ///     Provide custom custom data attributes to the input via a function for finer control
        /// </summary>
        /// <param name="htmlDataAttributesFunc">
        ///     A function which takes the enum value as a TEnum and returns an anonymous object of
        ///     the html attributes, e.g. new { data-awesome = "awesome" }
        /// </param>
        public TInput InputData<TEnum>(Func<TEnum, object> htmlDataAttributesFunc)
        {
            // The function runs here, once for every member of TEnum, including members later
            // removed by ExcludeMembers. It does not run at render time. Enum.GetValues throws
            // ArgumentException when TEnum is not an enum.
            foreach (TEnum item in Enum.GetValues(typeof(TEnum)).OfType<TEnum>())
                _model.inputDataAttributesFromFunc.Add(new Tuple<object, object>(item, htmlDataAttributesFunc(item)));
            return (TInput)this;
        }

        #endregion

        /// <summary>
        ///     Provide custom HTML attributes to the input
        /// </summary>
        /// <param name="htmlAttributes">
        ///     Anonymous object e.g. new { disabled="disabled" , placeholder="Please write
        ///     something..."}
        /// </param>
        public TInput InputHtmlAttributes(object htmlAttributes)
        {
            _model.inputHtmlAttributes.MergeHtmlAttributes(htmlAttributes.ToDictionary());
            return (TInput)this;
        }

        /// <summary>
        ///     Provide custom HTML attributes to the input
        /// </summary>
        /// <param name="htmlAttributes">
        ///     A dictionary of html attributes
        /// </param>
        public TInput InputHtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            _model.inputHtmlAttributes.MergeHtmlAttributes(htmlAttributes);
            return (TInput)this;
        }

        /// <summary>
        ///     Provide custom HTML attributes to the input via a function for finer control
        /// </summary>
        /// <param name="htmlAttributesFunc">
        ///     A function which takes the enum value as a TEnum and returns an anonymous object of
        ///     the html attributes, e.g. new { class = "blue-box" }
        /// </param>
        public TInput InputHtmlAttributes<TEnum>(Func<TEnum, object> htmlAttributesFunc)
        {
            foreach (TEnum item in Enum.GetValues(typeof(TEnum)).OfType<TEnum>())
                _model.inputHtmlAttributesFromFunc.Add(new Tuple<object, object>(item, htmlAttributesFunc(item)));
            return (TInput)this;
        }

        #region Validation

        /// <summary>
        ///     Mark all inputs as being disabled
        /// </summary>
        public TInput Disabled(bool isDisabled = true)
        {
            if (isDisabled)
                _model.inputHtmlAttributes.MergeHtmlAttributes(new { disabled = "disabled" }.ToDictionary());
            return (TInput)this;
        }

        #endregion

        #region Visibility

        /// <summary>
        ///     Toggles the disabled value of the html element based on the visibility of a property
        /// </summary>
        /// <typeparam name="TValue">The type of the object</typeparam>
        /// <param name="expression">The property of the object being checked for visibility</param>
        /// <param name="value">If the object matches this value, then it is visible</param>
        public TInput DisabledDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string value)
        {
            // Uses the full field name with the template prefix, so inside nested editor templates
            // it matches the name rendered for the other field. It is attribute-encoded because it
            // is written into an attribute value.
            string id = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));

            // These attributes go on every input rather than the container, and they are kept
            // apart from the InputHtmlAttributes settings.
            _model.commonInputHtmlAttributes.MergeHtmlAttributes(new
            {
                data_disabled_value = value,
                data_disabled_key = id,
            }.ToHtmlDataAttributes());

            return (TInput)this;
        }

        /// <summary>
        ///     Toggles the visibility of the form-group based on the visibility of a property
        /// </summary>
        /// <typeparam name="TValue">The type of the object being checked for visibility</typeparam>
        /// <param name="expression">The property of the object being checked for visibility</param>
        /// <param name="value">If the object matches this value, then it is visible</param>
        /// <param name="speed">Optional parameter to define the amount of time, in ms, the animation should take</param>
        public TInput VisibleDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string value, string speed = null)
        {
            // A single value is wrapped into a one-element array so that both overloads write the
            // same attributes.
            return VisibleDependsOn<TValue>(expression, new[] { value }, speed);
        }

        /// <summary>
        ///     Toggles the visibility of the form-group based on the visibility of a property
        /// </summary>
        /// <typeparam name="TValue">The type of the object being checked for visibility</typeparam>
        /// <param name="expression">The property of the object being checked for visibility</param>
        /// <param name="values">If the object matches one of these values, then it is visible</param>
        /// <param name="speed">Optional parameter to define the amount of time, in ms, the animation should take</param>
        public TInput VisibleDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string[] values, string speed = null)
        {
            string id = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));
           
            // The data attributes go on the container, so the whole group is shown or hidden.
            // Values are joined with "|", e.g. { "A", "B" } becomes "A|B". A null array makes
            // string.Join throw ArgumentNullException.
            _model.containerHtmlAttributes.MergeHtmlAttributes(new
            {
                data_show_value = string.Join("|", values),
                data_show_key = id,
            }.ToHtmlDataAttributes());
                
            // The speed attribute is written only when it is non-empty.
            if (!string.IsNullOrEmpty(speed))
                _model.containerHtmlAttributes.MergeHtmlAttributes(new
                {
                    data_show_speed = speed,
                }.ToHtmlDataAttributes());

            return (TInput)this;
        }

        #endregion

        #endregion

        #region LabelHtmlAttributes

        /// <summary>
        ///     Provide custom HTML attributes to the label
        /// </summary>
        /// <param name="htmlAttributes">
        ///     Anonymous object e.g. new { Class="bold text-primary", title = "Well, you
        ///     know..."}
        /// </param>
        public TInput LabelHtmlAttributes(object htmlAttributes)
        {
            _model.labelHtmlAttributes.MergeHtmlAttributes(htmlAttributes.ToDictionary());
            return (TInput)this;
        }

        /// <summary>
        ///     Provide custom HTML attributes to the label
        /// </summary>
        /// <param name="htmlAttributes">
        ///     A dictionary of html attributes
        /// </param>
        public TInput LabelHtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            _model.labelHtmlAttributes.MergeHtmlAttributes(htmlAttributes);
            return (TInput)this;
        }

        /// <summary>
        ///     Provide custom HTML attributes to the label via a function for finer control
        /// </summary>
        /// <param name="htmlAttributesFunc">
        ///     A function which takes the enum value as a TEnum and returns an anonymous object of
        ///     the html attributes, e.g. new { class = "blue-box" }
        /// </param>
        public TInput LabelHtmlAttributes<TEnum>(Func<TEnum, object> htmlAttributesFunc)
        {
            foreach (TEnum item in Enum.GetValues(typeof(TEnum)).OfType<TEnum>())
                _model.labelHtmlAttributesFromFunc.Add(new Tuple<object, object>(item, htmlAttributesFunc(item)));
            return (TInput)this;
        }

        /// <summary>
        ///     If True moves the input to the left side of the label (only positioned before the text element for default)
        /// </summary>
        public TInput LabelPositionedLeft<TEnum>(bool positionedLeft = true)
        {
            _model.labelPositionedLeft = positionedLeft;
            return (TInput)this;
        }
        #endregion

        #region OrderBy
        /// <summary>
        ///     Order the inputs by value
        /// </summary>
        public TInput OrderByValue(bool descending = false)
        {
            // OrderByDescription does not clear this flag, so calling both methods leaves both
            // set. OrderDesc is shared, so the descending value of the last call wins.
            _model.OrderByValue = true;
            _model.OrderDesc = descending;

            return (TInput)this;
        }

        /// <summary>
        ///     Order the inputs by description
        /// </summary>
        public TInput OrderByDescription(bool descending = false)
        {
            _model.OrderByDescription = true;
            _model.OrderDesc = descending;

            return (TInput)this;
        }

        #endregion

        #region ExcludeMembers

        /// <summary>
        ///     Exclude the provided members from being displayed
        /// </summary>
        public TInput ExcludeMembers(params Enum[] members)
        {
            // Replaces any earlier exclusions. Calling it with no arguments stores an empty array.
            _model.ExcludeMembers = members;
            return (TInput)this;
        }
        #endregion

        #region ToHtmlString

        /// <summary>
        /// Hides the object members from IntelliSense so that only builder methods appear in a
        /// fluent chain.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            // Rendering runs on every call and reads the builder state as it is at that moment, so
            // the order of the fluent calls does not matter except where one call overwrites
            // another's setting.
            return Renderers.Renderer<TModel>.RenderInputListFromEnum(html, _model);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            // Returns the markup, so string concatenation produces the same output as a Razor
            // write.
            return ToHtmlString();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj) { return base.Equals(obj); }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode() { return base.GetHashCode(); }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Type GetType() { return base.GetType(); }

        #endregion
    }
}
