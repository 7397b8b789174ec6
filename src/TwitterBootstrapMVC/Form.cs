using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Linq.Expressions;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Mvc.Html;
using System.Web.Routing;
using System.Web.UI;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC {
	/// <summary>
	///     Creates a Bootstrap form
	/// </summary>
	public class Form : HtmlElement {
		internal System.Web.Mvc.Ajax.AjaxOptions _ajaxOptions;
		internal string _action;
		internal string _controller;

		internal System.Web.Mvc.FormMethod _formMethod;
		internal object _formType;
		/// <summary>
		/// Null width means no column size was chosen for that breakpoint.
		/// </summary>
		internal int? _inputWidthLg;

		internal int? _inputWidthMd;
		internal int? _inputWidthSm;
		internal int? _inputWidthXs;
		internal int? _labelWidthLg;

		internal int? _labelWidthMd;
		internal int? _labelWidthSm;
		internal int? _labelWidthXs;
		internal ActionResult _result;
		internal Task<ActionResult> _taskResult;
		/// <summary>
		/// Records which constructor supplied the target (name strings, ActionResult or task),
		/// since only the matching fields are set.
		/// </summary>
		internal ActionTypePassed _actionTypePassed;
		public string _routeName;
		/// <summary>
		/// Initialized empty so RouteValues can merge into it without a null check.
		/// </summary>
		internal RouteValueDictionary _routeValues = new RouteValueDictionary();

		/// <summary>
		///     Initializes a new instance of the <see cref="Form" /> class.
		/// </summary>
		public Form()
			: base(null) {
			// Every constructor defaults to POST; FormMethod overrides it.
			_formMethod = System.Web.Mvc.FormMethod.Post;
			_actionTypePassed = ActionTypePassed.HtmlRegular;
		}

		public Form(string action) : base(null) {
			_action = action;
			_formMethod = System.Web.Mvc.FormMethod.Post;
			_actionTypePassed = ActionTypePassed.HtmlRegular;
		}

		public Form(string action, string controller) : base(null) {
			_action = action;
			_controller = controller;
			_formMethod = System.Web.Mvc.FormMethod.Post;
			_actionTypePassed = ActionTypePassed.HtmlRegular;
		}

		public Form(ActionResult result) : base(null) {
			_result = result;
			_formMethod = System.Web.Mvc.FormMethod.Post;
			_actionTypePassed = ActionTypePassed.HtmlActionResult;
		}

		public Form(Task<ActionResult> taskResult) : base(null) {
			_taskResult = taskResult;
			_formMethod = System.Web.Mvc.FormMethod.Post;
			_actionTypePassed = ActionTypePassed.HtmlTaskResult;
		}

		public Form HtmlAttributes(IDictionary<string, object> htmlAttributes) {
			this.htmlAttributes.MergeHtmlAttributes(htmlAttributes);
			return this;
		}

		public Form HtmlAttributes(object htmlAttributes) {
			// The anonymous object is converted to a dictionary first, so its property names
			// become attribute names.
			this.htmlAttributes.MergeHtmlAttributes(htmlAttributes.ToDictionary());
			return this;
		}

		public Form Id(string id) {
			// Replaces any id set earlier, unlike Class, which merges into the existing class
			// list.
			htmlAttributes.AddOrReplace("id", id);
			return this;
		}

		public Form Class(string cssClass) {
			htmlAttributes.AddOrMergeCssClass("class", cssClass);
			return this;
		}

		/// <summary>
		/// </summary>
		/// <param name="htmlDataAttributes">
		///     Corresponds to HTML <c>data-{htmlDataAttributes}</c> attribute(s).
		///     <para>For example, sets <c>data-value</c> to "123" with new { Value = 123 }</para>
		/// </param>
		/// <returns></returns>
		public Form Data(object htmlDataAttributes) {
			htmlAttributes.MergeHtmlAttributes(htmlDataAttributes.ToHtmlDataAttributes());
			return this;
		}

		/// <summary>
		///     Add new route values that will be appended to the default route values. When no modification of the default route values
		///     is required. This method is combination with <seealso cref="RouteName"/> similar to normal Beginform
		/// </summary>
		/// <param name="routeValues">
		///  Route values collection
		/// </param>
		/// <returns></returns>
		public Form RouteValues(object routeValues) {
			// Merged rather than replaced, so repeated calls accumulate values, and a later value
			// for the same key may overwrite an earlier one.
			_routeValues.MergeHtmlAttributes(routeValues.ToDictionary());
			return this;
		}

		/// <summary>
		///     Add new route values that will be appended to the default route values. When no modification of the default route values
		///     is required. This method is combination with <seealso cref="RouteName"/> similar to normal Beginform.
		/// </summary>
		/// <param name="routeValues">Route values collection</param>
		/// <returns>An instance of the Form aka Widget</returns>
		public Form RouteValues(RouteValueDictionary routeValues) {
			_routeValues.MergeHtmlAttributes(routeValues);
			return this;
		}

		/// <summary>
		///     Where <paramref name="routeName"/> is a route name in the global <see cref="RouteTable.Routes"/> collection.
		///     <para>Combined with <seealso cref="RouteValues(object)"/> perform function similar to the standard BeginForm</para>
		/// 
		/// </summary>
		/// <param name="routeName">Route name</param>
		/// <returns>An instance of the Form aka Widget</returns>
		public Form RouteName(string routeName) {
			_routeName = routeName;
			return this;
		}

		public Form FormMethod(System.Web.Mvc.FormMethod formMethod) {
			_formMethod = formMethod;
			return this;
		}

		public Form AjaxOptions(System.Web.Mvc.Ajax.AjaxOptions ajaxOptions) {
			_ajaxOptions = ajaxOptions;
			return this;
		}

		/// <summary>
		///     Add a Bootstrap confirmation popover when the form is submitted.
		/// </summary>
		/// <param name="bodyText">The text that will be in the confirmation popover body.</param>
		/// <param name="title">The title of the confirmation popover. Will only be shown if something has been passed to it.</param>
		/// <returns></returns>
		public Form Confirm(string bodyText = null, string title = null) {
			// The flag attribute is always added; body and title attributes are added only for
			// non-empty text, so null or "" leaves them out.
			htmlAttributes.MergeHtmlAttributes(new {Confirm = "true"}.ToHtmlDataAttributes());

			if (!string.IsNullOrEmpty(bodyText)) {
				htmlAttributes.MergeHtmlAttributes(new {ConfirmBody = bodyText}.ToHtmlDataAttributes());
			}

			if (!string.IsNullOrEmpty(title)) {
				htmlAttributes.MergeHtmlAttributes(new {ConfirmTitle = title}.ToHtmlDataAttributes());
			}

			return this;
		}

		/// <summary>
		///     Not used anymore. Form is save to the ViewData automatically
		/// </summary>
		/// <param name="uniqueIdentifier"></param>
		/// <returns></returns>
		[Obsolete("Not used anymore. Form is saved to ViewData automatically.")]
		public Form SaveToViewData(string uniqueIdentifier) {
			// Returns the form unchanged so existing fluent chains still compile.
			return this;
		}
	}
}
