/*
 * Shared fluent builder for lists of checkbox or radio inputs built from a source collection. A
 * constructor snapshots the source into a list, from a model expression or a direct collection,
 * and stores the value and text selectors plus the input type. Fluent setters record per-item
 * selector expressions, attributes shared by every input, container attributes and layout options
 * on one BootstrapInputListModel, each returning this cast to TInput. ToHtmlString passes the
 * HtmlHelper and model to RendererList, which derived classes replace to add a control-group
 * label.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// TInput is the concrete subclass, so every setter can return it and chains keep derived
    /// members.
    /// </summary>
    public class BootstrapInputListBase<TInput, TModel, TSource, SValue, SText> : IHtmlString
        where TInput : BootstrapInputListBase<TInput, TModel, TSource, SValue, SText>
    {
        protected HtmlHelper<TModel> html;

        /// <summary>
        /// Holds the snapshotted data, the selector expressions and every option; it is the only
        /// state the renderer receives.
        /// </summary>
        internal BootstrapInputListModel<TModel, TSource, SValue, SText> _model =
            new BootstrapInputListModel<TModel, TSource, SValue, SText>();

        public BootstrapInputListBase(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, Expression<Func<TModel, IEnumerable<TSource>>> sourceDataExpression, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression, BootstrapInputType inputType)
        {
            try
            {
                // The expression is compiled on every construction and applied to the view's
                // model. ToList enumerates once, so later changes to the source collection are not
                // reflected.
                _model.sourceData = sourceDataExpression.Compile()(html.ViewData.Model).ToList();
            }
            catch (ArgumentNullException)
            {
                // An ArgumentNullException, typically from ToList when the expression returns
                // null, is rethrown as ArgumentException with a clearer message; other exceptions
                // pass through.
                throw new ArgumentException("The data source cannot be null");
            }
            // The field is assigned after the try block; the block above uses the html parameter
            // directly.
            this.html = html;
            _model.htmlFieldName = htmlFieldName;
            _model.metadata = metadata;
            _model.valueExpression = valueExpression;
            _model.textExpression = textExpression;
            _model.inputType = inputType;
        }

        public BootstrapInputListBase(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, IEnumerable<TSource> sourceData, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression, BootstrapInputType inputType)
        {
            // Checked up front so a null collection fails with the same message as the
            // expression-based constructor.
            if (sourceData == null)
            {
                throw new ArgumentException("The data source cannot be null");
            }
            this.html = html;
            _model.htmlFieldName = htmlFieldName;
            _model.metadata = metadata;
            // The source is copied into a list, enumerating any lazy sequence exactly once here.
            _model.sourceData = sourceData.ToList();
            _model.valueExpression = valueExpression;
            _model.textExpression = textExpression;
            _model.inputType = inputType;
        }

        public TInput InputHtmlAttributes(Expression<Func<TSource, object>> htmlAttributesExpression)
        {
            // Stored unevaluated for the renderer; each call replaces the previous expression
            // instead of combining with it.
            _model.inputHtmlAttributesExpression = htmlAttributesExpression;
            return (TInput)this;
        }

        public TInput LabelHtmlAttributes(Expression<Func<TSource, object>> htmlAttributesExpression)
        {
            _model.labelHtmlAttributesExpression = htmlAttributesExpression;
            return (TInput)this;
        }

        public TInput SelectedValues(Expression<Func<TSource, bool>> selectedValueExpression)
        {
            // Each call replaces the predicate, so only the last SelectedValues call counts.
            _model.checkedValueExpression = selectedValueExpression;
            return (TInput)this;
        }

        public TInput DisabledValues(Expression<Func<TSource, bool>> disabledValueExpression)
        {
            _model.disabledValueExpression = disabledValueExpression;
            return (TInput)this;
        }

        public TInput DisabledDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string value)
        {
            string id = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));
            // Goes into the attributes shared by every input in the list, converted to
            // data-attribute form before merging, so each checkbox or radio carries the same
            // dependency.
            _model.commonInputHtmlAttributes.MergeHtmlAttributes(
                new Dictionary<string, string>
                {
                    {"data-disabled-depends-on", id},
                    {"data-disabled-depends-val", value},
                }.ToHtmlDataAttributes());
            return (TInput)this;
        }

        public TInput VisibleDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string value, string speed = null)
        {
            return VisibleDependsOn(expression, new string[] {value}, speed);
        }

        public TInput VisibleDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string[] values, string speed = null)
        {
            string id = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));
            // Unlike DisabledDependsOn, this targets the container, so the whole list shows or
            // hides together; multiple values are joined with a pipe, for example { "1", "2" }
            // gives "1|2".
            _model.containerHtmlAttributes.MergeHtmlAttributes(
                new Dictionary<string, string>
                {
                    {"data-visible-depends-on", id},
                    {"data-visible-depends-val", string.Join("|", values)},
                }.ToHtmlDataAttributes());
            if (!string.IsNullOrEmpty(speed))
            {
                // Speed is merged separately and only when non-empty.
                _model.containerHtmlAttributes.MergeHtmlAttributes(new Dictionary<string, string>
                {
                    {"data-visible-depends-speed", speed},
                }.ToHtmlDataAttributes());
            }
            return (TInput) this;
        }

        public TInput DisplayInColumns(int numberOfColumns, int columnPixelWidth)
        {
            // This overload leaves displayInColumnsCondition as it was.
            _model.numberOfColumns = numberOfColumns;
            _model.columnPixelWidth = columnPixelWidth;
            return (TInput)this;
        }

        public TInput DisplayInColumns(int numberOfColumns, int columnPixelWidth, bool condition)
        {
            _model.numberOfColumns = numberOfColumns;
            _model.columnPixelWidth = columnPixelWidth;
            // The condition is stored next to the column settings, for example DisplayInColumns(3,
            // 200, false) records three 200-pixel columns together with a false condition.
            _model.displayInColumnsCondition = condition;
            return (TInput)this;
        }

        public TInput DisplayInlineBlock()
        {
            _model.displayInlineBlock = true;
            return (TInput)this;
        }

        [Obsolete("This method will be removed because it introduces bad coding practices.")]
        public TInput ScrollOverflow(bool isOverflow = true, int? width = null, int height = 500)
        {
            // The defaults are no fixed width (null) and a height of 500.
            _model.isOverflow = isOverflow;
            _model.overflowWidth = width;
            _model.overflowHeight = height;
            return (TInput)this;
        }

        public TInput ContainerClass(string cssClass)
        {
            // This assigns rather than merges, so a second call replaces the first class.
            _model.containerCssClass = cssClass;
            return (TInput)this;
        }

 
        public TInput ShowValidationMessage(bool displayValidationMessage)
        {
            _model.displayValidationMessage = displayValidationMessage;
            // False only clears the flag; the message style from an earlier call stays.
            if(displayValidationMessage) 
            {
                _model.validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;
            }
            return (TInput) this;
        }


        public TInput AsButtonGroup()
        {
            _model.asButtonGroup = true;
            return (TInput)this;
        }

        public TInput LabelPositionedLeft(bool positionedLeft = true)
        {
            // Defaults to true; passing false explicitly resets an earlier call.
            _model.labelPositionedLeft = positionedLeft;
            return (TInput)this;
        }


        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            // Renders the bare list; the control-group subclass overrides this to add a label.
            return RendererList<TModel, TSource, SValue, SText>.RenderInputList(html, _model);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            // Makes concatenation and Razor output produce identical markup.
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
