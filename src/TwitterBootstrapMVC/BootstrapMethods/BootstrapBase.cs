using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Web.Mvc;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Renderers;

namespace TwitterBootstrapMVC.BootstrapMethods
{
    /// <summary>
    /// Factories shared by the version-specific entry objects. Field names come from the
    /// expression text without the template prefix, which the renderers add.
    /// </summary>
    public class BootstrapBase<TModel>
    {
        internal BootstrapBase(HtmlHelper<TModel> html)
        {
            this.Html = html;
        }

        protected HtmlHelper<TModel> Html { get; }

        #region Inputs

        public BootstrapTextBox<TModel> TextBoxFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapTextBox<TModel>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData));
        }

        public BootstrapPassword<TModel> PasswordFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapPassword<TModel>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData));
        }

        public BootstrapTextArea<TModel> TextAreaFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapTextArea<TModel>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData));
        }

        public BootstrapFile<TModel> FileFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapFile<TModel>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData));
        }

        public BootstrapCheckBox<TModel> CheckBoxFor(Expression<Func<TModel, bool>> expression)
        {
            return new BootstrapCheckBox<TModel>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData));
        }

        public BootstrapRadioButton<TModel> RadioButtonFor<TValue>(Expression<Func<TModel, TValue>> expression, object value)
        {
            return new BootstrapRadioButton<TModel>(Html, ExpressionHelper.GetExpressionText(expression), value, ModelMetadata.FromLambdaExpression(expression, Html.ViewData));
        }

        public BootstrapRadioButtonTrueFalse<TModel> RadioButtonTrueFalseFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapRadioButtonTrueFalse<TModel>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData));
        }

        public BootstrapDropDownList<TModel> DropDownListFor<TValue>(Expression<Func<TModel, TValue>> expression, IEnumerable<SelectListItem> selectList)
        {
            return new BootstrapDropDownList<TModel>(Html, ExpressionHelper.GetExpressionText(expression), selectList, ModelMetadata.FromLambdaExpression(expression, Html.ViewData));
        }

        public BootstrapDropDownListFromEnum<TModel> DropDownListFromEnumFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapDropDownListFromEnum<TModel>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData));
        }

        public BootstrapListBox<TModel> ListBoxFor<TValue>(Expression<Func<TModel, TValue>> expression, IEnumerable<SelectListItem> selectList)
        {
            return new BootstrapListBox<TModel>(Html, ExpressionHelper.GetExpressionText(expression), selectList, ModelMetadata.FromLambdaExpression(expression, Html.ViewData));
        }

        #endregion

        #region Input lists

        public BootstrapInputList<TModel, TSource, SValue, SText> CheckBoxesFor<TValue, TSource, SValue, SText>(Expression<Func<TModel, TValue>> expression, Expression<Func<TModel, IEnumerable<TSource>>> sourceDataExpression, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression)
        {
            return new BootstrapInputList<TModel, TSource, SValue, SText>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData), sourceDataExpression, valueExpression, textExpression, BootstrapInputType.CheckBoxList);
        }

        public BootstrapInputList<TModel, TSource, SValue, SText> CheckBoxesFor<TValue, TSource, SValue, SText>(Expression<Func<TModel, TValue>> expression, IEnumerable<TSource> sourceData, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression)
        {
            return new BootstrapInputList<TModel, TSource, SValue, SText>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData), sourceData, valueExpression, textExpression, BootstrapInputType.CheckBoxList);
        }

        public BootstrapInputList<TModel, TSource, SValue, SText> RadioButtonsFor<TValue, TSource, SValue, SText>(Expression<Func<TModel, TValue>> expression, Expression<Func<TModel, IEnumerable<TSource>>> sourceDataExpression, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression)
        {
            return new BootstrapInputList<TModel, TSource, SValue, SText>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData), sourceDataExpression, valueExpression, textExpression, BootstrapInputType.RadioList);
        }

        public BootstrapInputList<TModel, TSource, SValue, SText> RadioButtonsFor<TValue, TSource, SValue, SText>(Expression<Func<TModel, TValue>> expression, IEnumerable<TSource> sourceData, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression)
        {
            return new BootstrapInputList<TModel, TSource, SValue, SText>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData), sourceData, valueExpression, textExpression, BootstrapInputType.RadioList);
        }

        /// <summary>
        /// The enum type is left null, so the list is built from the property's own type.
        /// </summary>
        public BootstrapInputListFromEnum<TModel> CheckBoxesFromEnumFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapInputListFromEnum<TModel>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData), BootstrapInputType.CheckBoxList, null);
        }

        public BootstrapInputListFromEnum<TModel> RadioButtonsFromEnumFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapInputListFromEnum<TModel>(Html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, Html.ViewData), BootstrapInputType.RadioList, null);
        }

        #endregion

        #region Buttons and links

        public BootstrapButton<TModel> Button()
        {
            return new BootstrapButton<TModel>(Html, "button");
        }

        public BootstrapLink<TModel> Link(string linkText, string url)
        {
            return new BootstrapLink<TModel>(Html, linkText, url);
        }

        public BootstrapActionLink ActionLink(string linkText, ActionResult result)
        {
            return new BootstrapActionLink(Html, linkText, result);
        }

        public BootstrapActionLink ActionLink(string linkText, Task<ActionResult> taskResult)
        {
            return new BootstrapActionLink(Html, linkText, taskResult);
        }

        public BootstrapActionLink ActionLink(string linkText, string actionName)
        {
            return new BootstrapActionLink(Html, linkText, actionName);
        }

        public BootstrapActionLink ActionLink(string linkText, string actionName, string controllerName)
        {
            return new BootstrapActionLink(Html, linkText, actionName, controllerName);
        }

        public BootstrapActionLinkButton ActionLinkButton(string linkText, ActionResult result)
        {
            return new BootstrapActionLinkButton(Html, linkText, result);
        }

        public BootstrapActionLinkButton ActionLinkButton(string linkText, Task<ActionResult> taskResult)
        {
            return new BootstrapActionLinkButton(Html, linkText, taskResult);
        }

        public BootstrapActionLinkButton ActionLinkButton(string linkText, string actionName)
        {
            return new BootstrapActionLinkButton(Html, linkText, actionName);
        }

        public BootstrapActionLinkButton ActionLinkButton(string linkText, string actionName, string controllerName)
        {
            return new BootstrapActionLinkButton(Html, linkText, actionName, controllerName);
        }

        #endregion

        #region Containers

        public BootstrapGlobals<TModel> Globals()
        {
            return new BootstrapGlobals<TModel>(Html);
        }

        public BootstrapAlert Alert(string alertHtml)
        {
            return new BootstrapAlert(alertHtml);
        }

        public AlertBuilder<TModel> Begin(Alert alert)
        {
            return new AlertBuilder<TModel>(Html, alert);
        }

        public AccordionBuilder<TModel> Begin(Accordion accordion)
        {
            return new AccordionBuilder<TModel>(Html, accordion);
        }

        public ButtonGroupBuilder<TModel> Begin(ButtonGroup buttonGroup)
        {
            return new ButtonGroupBuilder<TModel>(Html, buttonGroup);
        }

        public TabsBuilder<TModel> Begin(Tabs tabs)
        {
            return new TabsBuilder<TModel>(Html, tabs);
        }

        public NavBuilder<TModel> Begin(Nav nav)
        {
            return new NavBuilder<TModel>(Html, nav);
        }

        public CarouselBuilder<TModel> Begin(Carousel carousel)
        {
            return new CarouselBuilder<TModel>(Html, carousel);
        }

        public BootstrapBeginButtonGroup BeginButtonGroup()
        {
            return new BootstrapBeginButtonGroup(Html);
        }

        public BootstrapBeginButtonGroup BeginButtonGroup(object htmlAttributes)
        {
            return new BootstrapBeginButtonGroup(Html, htmlAttributes);
        }

        public BootstrapBeginButtonGroup BeginButtonGroup(ButtonGroupType type)
        {
            return new BootstrapBeginButtonGroup(Html, type);
        }

        /// <summary>
        /// MVC's validation summary inside an alert; the close button is hidden while there are
        /// no errors.
        /// </summary>
        public MvcHtmlString ValidationSummary(bool excludePropertyErrors = true, string message = null, bool closeable = false)
        {
            return Renderer.RenderValidationSummary(Html, closeable, message, null, excludePropertyErrors);
        }

        #endregion
    }
}
