using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.BootstrapMethods
{
    /// <summary>
    /// Factories of the form group controls. All controls made by one instance share its control
    /// group model: the form type and the label and input widths.
    /// </summary>
    public class BootstrapControlGroupBase<TModel>
    {
        private readonly HtmlHelper<TModel> html;
        /// <summary>
        /// Null unless the group was made from an Ajax form.
        /// </summary>
        private readonly AjaxHelper ajax;
        private readonly BootstrapControlGroupModel _controlGroupModel;

        /// <summary>
        /// A group with no form type and no widths.
        /// </summary>
        internal BootstrapControlGroupBase(HtmlHelper<TModel> html)
        {
            this.html = html;
            _controlGroupModel = new BootstrapControlGroupModel();
        }

        /// <summary>
        /// The form type is an object: it is null or the V2 or V3 FormType.
        /// </summary>
        internal BootstrapControlGroupBase(HtmlHelper<TModel> html, object formType, int? labelXs, int? labelSm, int? labelMd, int? labelLg, int? inputXs, int? inputSm, int? inputMd, int? inputLg)
        {
            this.html = html;
            _controlGroupModel = new BootstrapControlGroupModel
            {
                formType = formType,
                labelXs = labelXs,
                labelSm = labelSm,
                labelMd = labelMd,
                labelLg = labelLg,
                inputXs = inputXs,
                inputSm = inputSm,
                inputMd = inputMd,
                inputLg = inputLg
            };
        }

        /// <summary>
        /// An Ajax form's group; an HtmlHelper is built from the Ajax helper's context for the
        /// controls that need one.
        /// </summary>
        internal BootstrapControlGroupBase(AjaxHelper ajax, object formType, int? labelXs, int? labelSm, int? labelMd, int? labelLg, int? inputXs, int? inputSm, int? inputMd, int? inputLg)
            : this(new HtmlHelper<TModel>(ajax.ViewContext, ajax.ViewDataContainer, ajax.RouteCollection), formType, labelXs, labelSm, labelMd, labelLg, inputXs, inputSm, inputMd, inputLg)
        {
            this.ajax = ajax;
        }

        /// <summary>
        /// The link controls take an AjaxHelper; an Html-built group makes one from its context.
        /// </summary>
        private AjaxHelper GetAjaxHelper()
        {
            return ajax ?? new AjaxHelper(html.ViewContext, html.ViewDataContainer, html.RouteCollection);
        }

        #region Inputs

        public BootstrapControlGroupTextBox<TModel> TextBoxFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapControlGroupTextBox<TModel>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupPassword<TModel> PasswordFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapControlGroupPassword<TModel>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupTextArea<TModel> TextAreaFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapControlGroupTextArea<TModel>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupFile<TModel> FileFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapControlGroupFile<TModel>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupCheckBox<TModel> CheckBoxFor(Expression<Func<TModel, bool>> expression)
        {
            return new BootstrapControlGroupCheckBox<TModel>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupRadioButton<TModel> RadioButtonFor<TValue>(Expression<Func<TModel, TValue>> expression, object value)
        {
            return new BootstrapControlGroupRadioButton<TModel>(html, ExpressionHelper.GetExpressionText(expression), value, ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupRadioButtonTrueFalse<TModel> RadioButtonTrueFalseFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapControlGroupRadioButtonTrueFalse<TModel>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupDropDownList<TModel> DropDownListFor<TValue>(Expression<Func<TModel, TValue>> expression, IEnumerable<SelectListItem> selectList)
        {
            return new BootstrapControlGroupDropDownList<TModel>(html, ExpressionHelper.GetExpressionText(expression), selectList, ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupDropDownList<TModel> DropDownListFor<TValue>(Expression<Func<TModel, TValue>> expression, string optionLabel)
        {
            return new BootstrapControlGroupDropDownList<TModel>(html, ExpressionHelper.GetExpressionText(expression), optionLabel, ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupDropDownListFromEnum<TModel> DropDownListFromEnumFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapControlGroupDropDownListFromEnum<TModel>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupListBox<TModel> ListBoxFor<TValue>(Expression<Func<TModel, TValue>> expression, IEnumerable<SelectListItem> selectList)
        {
            return new BootstrapControlGroupListBox<TModel>(html, ExpressionHelper.GetExpressionText(expression), selectList, ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        #endregion

        #region Input lists

        public BootstrapControlGroupInputList<TModel, TSource, SValue, SText> CheckBoxesFor<TValue, TSource, SValue, SText>(Expression<Func<TModel, TValue>> expression, Expression<Func<TModel, IEnumerable<TSource>>> sourceDataExpression, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression)
        {
            return new BootstrapControlGroupInputList<TModel, TSource, SValue, SText>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), sourceDataExpression, valueExpression, textExpression, BootstrapInputType.CheckBoxList, _controlGroupModel);
        }

        public BootstrapControlGroupInputList<TModel, TSource, SValue, SText> CheckBoxesFor<TValue, TSource, SValue, SText>(Expression<Func<TModel, TValue>> expression, IEnumerable<TSource> sourceData, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression)
        {
            return new BootstrapControlGroupInputList<TModel, TSource, SValue, SText>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), sourceData, valueExpression, textExpression, BootstrapInputType.CheckBoxList, _controlGroupModel);
        }

        public BootstrapControlGroupInputList<TModel, TSource, SValue, SText> RadioButtonsFor<TValue, TSource, SValue, SText>(Expression<Func<TModel, TValue>> expression, Expression<Func<TModel, IEnumerable<TSource>>> sourceDataExpression, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression)
        {
            return new BootstrapControlGroupInputList<TModel, TSource, SValue, SText>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), sourceDataExpression, valueExpression, textExpression, BootstrapInputType.RadioList, _controlGroupModel);
        }

        public BootstrapControlGroupInputList<TModel, TSource, SValue, SText> RadioButtonsFor<TValue, TSource, SValue, SText>(Expression<Func<TModel, TValue>> expression, IEnumerable<TSource> sourceData, Expression<Func<TSource, SValue>> valueExpression, Expression<Func<TSource, SText>> textExpression)
        {
            return new BootstrapControlGroupInputList<TModel, TSource, SValue, SText>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), sourceData, valueExpression, textExpression, BootstrapInputType.RadioList, _controlGroupModel);
        }

        /// <summary>
        /// The enum type is left null, so the list is built from the property's own type.
        /// </summary>
        public BootstrapControlGroupInputListFromEnum<TModel> CheckBoxesFromEnumFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapControlGroupInputListFromEnum<TModel>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), BootstrapInputType.CheckBoxList, null, _controlGroupModel);
        }

        public BootstrapControlGroupInputListFromEnum<TModel> RadioButtonsFromEnumFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapControlGroupInputListFromEnum<TModel>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), BootstrapInputType.RadioList, null, _controlGroupModel);
        }

        #endregion

        #region Display, editor, custom and text

        public BootstrapControlGroupDisplayText<TModel> DisplayTextFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapControlGroupDisplayText<TModel>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupDisplay<TModel> DisplayFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapControlGroupDisplay<TModel>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupEditor<TModel> EditorFor<TValue>(Expression<Func<TModel, TValue>> expression)
        {
            return new BootstrapControlGroupEditor<TModel>(html, ExpressionHelper.GetExpressionText(expression), ModelMetadata.FromLambdaExpression(expression, html.ViewData), _controlGroupModel);
        }

        public BootstrapControlGroupCustom<TModel> Custom(params IHtmlString[] controls)
        {
            return new BootstrapControlGroupCustom<TModel>(html, controls, _controlGroupModel);
        }

        public BootstrapControlGroupText<TModel> Text(string text)
        {
            return new BootstrapControlGroupText<TModel>(html, text, _controlGroupModel);
        }

        #endregion

        #region Links

        public BootstrapControlGroupActionLink<TModel> ActionLink(string linkText, ActionResult result, AjaxOptions ajaxOptions)
        {
            return new BootstrapControlGroupActionLink<TModel>(GetAjaxHelper(), linkText, result, ajaxOptions, _controlGroupModel);
        }

        public BootstrapControlGroupActionLink<TModel> ActionLink(string linkText, Task<ActionResult> taskResult, AjaxOptions ajaxOptions)
        {
            return new BootstrapControlGroupActionLink<TModel>(GetAjaxHelper(), linkText, taskResult, ajaxOptions, _controlGroupModel);
        }

        public BootstrapControlGroupActionLink<TModel> ActionLink(string linkText, string actionName, AjaxOptions ajaxOptions)
        {
            return new BootstrapControlGroupActionLink<TModel>(GetAjaxHelper(), linkText, actionName, ajaxOptions, _controlGroupModel);
        }

        public BootstrapControlGroupActionLink<TModel> ActionLink(string linkText, string actionName, string controllerName, AjaxOptions ajaxOptions)
        {
            return new BootstrapControlGroupActionLink<TModel>(GetAjaxHelper(), linkText, actionName, controllerName, ajaxOptions, _controlGroupModel);
        }

        public BootstrapControlGroupActionLinkButton<TModel> ActionLinkButton(string linkText, ActionResult result, AjaxOptions ajaxOptions)
        {
            return new BootstrapControlGroupActionLinkButton<TModel>(GetAjaxHelper(), linkText, result, ajaxOptions, _controlGroupModel);
        }

        public BootstrapControlGroupActionLinkButton<TModel> ActionLinkButton(string linkText, Task<ActionResult> taskResult, AjaxOptions ajaxOptions)
        {
            return new BootstrapControlGroupActionLinkButton<TModel>(GetAjaxHelper(), linkText, taskResult, ajaxOptions, _controlGroupModel);
        }

        public BootstrapControlGroupActionLinkButton<TModel> ActionLinkButton(string linkText, string actionName, AjaxOptions ajaxOptions)
        {
            return new BootstrapControlGroupActionLinkButton<TModel>(GetAjaxHelper(), linkText, actionName, ajaxOptions, _controlGroupModel);
        }

        public BootstrapControlGroupActionLinkButton<TModel> ActionLinkButton(string linkText, string actionName, string controllerName, AjaxOptions ajaxOptions)
        {
            return new BootstrapControlGroupActionLinkButton<TModel>(GetAjaxHelper(), linkText, actionName, controllerName, ajaxOptions, _controlGroupModel);
        }

        #endregion
    }
}
