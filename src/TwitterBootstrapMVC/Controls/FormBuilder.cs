/*
 * Opens an HTML or Ajax form as soon as the builder is constructed and closes it on Dispose, so
 * content written inside a using block lands in the form. The constructors choose MVC's BeginForm
 * with action and controller, or BeginRouteForm when a route name is set. They pass route values
 * and attributes worked out from the Form settings held by the base class. The getters give the
 * form's type and its label and input widths back to callers, null where unset.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Writes the form through MVC's BeginForm, so the form context for client validation is set
    /// as with a plain MVC form; disposing writes the closing tag.
    /// </summary>
    public class FormBuilder<TModel> : BuilderBase<TModel, Form>
    {
        private readonly MvcForm _mvcForm;

        internal FormBuilder(HtmlHelper<TModel> htmlHelper, Form form, bool notDisposable)
            : base(htmlHelper, form, notDisposable)
        {
            // An empty or null route name means the action-and-controller form; any name switches
            // to the route form, which ignores action and controller.
            if (string.IsNullOrEmpty(element._routeName))
                _mvcForm = htmlHelper.BeginForm(element._action, element._controller, GetRouteValues(), element._formMethod, GetHtmlAttributes());
            else
                _mvcForm = htmlHelper.BeginRouteForm(element._routeName, GetRouteValues(), element._formMethod, GetHtmlAttributes());
        }

        internal FormBuilder(AjaxHelper<TModel> ajaxHelper, Form form, bool notDisposable)
            : base(ajaxHelper, form)
        {
            if (string.IsNullOrEmpty(element._routeName))
                _mvcForm = ajaxHelper.BeginForm(element._action, element._controller, GetRouteValues(), element._ajaxOptions, GetHtmlAttributes());
            else
                _mvcForm = ajaxHelper.BeginRouteForm(element._routeName, GetRouteValues(), element._ajaxOptions, GetHtmlAttributes());
        }

        /// <summary>
        /// The form's attributes plus the class of its type, e.g. form-horizontal.
        /// </summary>
        private IDictionary<string, object> GetHtmlAttributes()
        {
            var attributes = element.htmlAttributes.FormatHtmlAttributes();
            // A form type named Horizontal gives the class form-horizontal; a null type or the
            // _NotSet value adds nothing.
            if (element._formType != null && element._formType.ToString() != "_NotSet")
                attributes.AddOrMergeCssClass("class", "form-" + element._formType.ToString().ToLower());
            return attributes;
        }

        /// <summary>
        /// An ActionResult target gives controller and action as route values; the form's own route
        /// values are merged over them.
        /// </summary>
        private RouteValueDictionary GetRouteValues()
        {
            RouteValueDictionary routeValues;
            switch (element._actionTypePassed)
            {
                case ActionTypePassed.HtmlActionResult:
                    // Copying into a new dictionary keeps the merge below from changing the
                    // dictionary held by the ActionResult.
                    routeValues = new RouteValueDictionary(element._result.GetRouteValueDictionary());
                    break;
                case ActionTypePassed.HtmlTaskResult:
                    // Reading Result waits for the task to finish before its route values are
                    // taken.
                    routeValues = new RouteValueDictionary(element._taskResult.Result.GetRouteValueDictionary());
                    break;
                default:
                    // Without an ActionResult the form's own route values go out as they are, and
                    // nothing is merged.
                    return element._routeValues;
            }
            routeValues.MergeHtmlAttributes(element._routeValues);
            return routeValues;
        }

        public AjaxHelper<TModel> GetAjaxHelper()
        {
            return ajaxHelper;
        }

        public object GetFormType()
        {
            return element._formType;
        }

        public int? GetLabelXs()
        {
            return element._labelWidthXs;
        }

        public int? GetLabelSm()
        {
            return element._labelWidthSm;
        }

        public int? GetLabelMd()
        {
            return element._labelWidthMd;
        }

        public int? GetLabelLg()
        {
            return element._labelWidthLg;
        }

        public int? GetInputXs()
        {
            return element._inputWidthXs;
        }

        public int? GetInputSm()
        {
            return element._inputWidthSm;
        }

        public int? GetInputMd()
        {
            return element._inputWidthMd;
        }

        public int? GetInputLg()
        {
            return element._inputWidthLg;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Dispose()
        {
            // Disposing the MvcForm writes the closing form tag; this happens before the base
            // dispose runs.
            _mvcForm.Dispose();
            base.Dispose();
        }
    }
}
