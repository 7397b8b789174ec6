/*
 * Builds an action-link button through a fluent chain. One of eight constructors records the link
 * text, the link target and a tag naming which target form was given: an ActionResult, a
 * Task<ActionResult>, or action and optional controller names. Each chained setter writes into the
 * one shared model and returns the object cast to the derived type, so the chain keeps its
 * concrete type. Attribute setters merge into the model's collections rather than assigning new
 * ones. Nothing is rendered until ToHtmlString, which passes both helpers and the model to the
 * renderer.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Routing;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;
using System.ComponentModel;

namespace TwitterBootstrapMVC.Controls
{
	/// <summary>
	/// The self-referencing constraint lets every setter return the derived type. For example, a
	/// chain on BootstrapControlGroupActionLinkButton&lt;TModel&gt; that calls Size(...) still
	/// yields that type, so its own Label method stays reachable after base setters.
	/// </summary>
	public class BootstrapActionLinkButtonBase<TInput> : IHtmlString
		where TInput : BootstrapActionLinkButtonBase<TInput>
	{
		/// <summary>
		/// Only one of htmlHelper and ajaxHelper is set, by whichever constructor ran; the other stays
		/// null and the renderer receives both.
		/// </summary>
		protected HtmlHelper htmlHelper;
		protected AjaxHelper ajaxHelper;
		/// <summary>
		/// Created at field initialisation, so every constructor and setter writes into this single
		/// instance. Setters call methods on its routeValues and htmlAttributes collections
		/// directly and rely on the model to supply them.
		/// </summary>
		internal BootstrapActionLinkButtonModel _model = new BootstrapActionLinkButtonModel();

		/// <summary>
		/// Every constructor sets size to ButtonSize.Default and records actionTypePassed, which
		/// travels to the renderer inside the model. This one stores the ActionResult and tags
		/// HtmlActionResult.
		/// </summary>
		public BootstrapActionLinkButtonBase(HtmlHelper html, string linkText, ActionResult result){
			this.htmlHelper = html;
			this._model.text = linkText;
			this._model.result = result;
			this._model.size = ButtonSize.Default;
			this._model.actionTypePassed = ActionTypePassed.HtmlActionResult;
		}

		public BootstrapActionLinkButtonBase(HtmlHelper html, string linkText, Task<ActionResult> taskResult){
			this.htmlHelper = html;
			this._model.text = linkText;
			this._model.taskResult = taskResult;
			this._model.size = ButtonSize.Default;
			this._model.actionTypePassed = ActionTypePassed.HtmlTaskResult;
		}

		public BootstrapActionLinkButtonBase(HtmlHelper html, string linkText, string actionName){
			this.htmlHelper = html;
			this._model.text = linkText;
			this._model.actionName = actionName;
			this._model.size = ButtonSize.Default;
			this._model.actionTypePassed = ActionTypePassed.HtmlRegular;
		}
        
		/// <summary>
		/// Tagged HtmlRegular exactly like the overload without a controller, so the tag alone does
		/// not show whether controllerName was supplied.
		/// </summary>
		public BootstrapActionLinkButtonBase(HtmlHelper html, string linkText, string actionName, string controllerName){
			this.htmlHelper = html;
			this._model.text = linkText;
			this._model.actionName = actionName;
			this._model.controllerName = controllerName;
			this._model.size = ButtonSize.Default;
			this._model.actionTypePassed = ActionTypePassed.HtmlRegular;
		}

		/// <summary>
		/// The Ajax constructors also store ajaxOptions and leave htmlHelper null.
		/// </summary>
		public BootstrapActionLinkButtonBase(AjaxHelper ajax, string linkText, ActionResult result, AjaxOptions ajaxOptions){
			this.ajaxHelper = ajax;
			this._model.text = linkText;
			this._model.result = result;
			this._model.size = ButtonSize.Default;
			this._model.ajaxOptions = ajaxOptions;
			this._model.actionTypePassed = ActionTypePassed.AjaxActionResult;
		}

		public BootstrapActionLinkButtonBase(AjaxHelper ajax, string linkText, Task<ActionResult> taskResult, AjaxOptions ajaxOptions){
			this.ajaxHelper = ajax;
			this._model.text = linkText;
			this._model.taskResult = taskResult;
			this._model.size = ButtonSize.Default;
			this._model.ajaxOptions = ajaxOptions;
			this._model.actionTypePassed = ActionTypePassed.AjaxTaskResult;
		}

		public BootstrapActionLinkButtonBase(AjaxHelper ajax, string linkText, string actionName, AjaxOptions ajaxOptions){
			this.ajaxHelper = ajax;
			this._model.text = linkText;
			this._model.actionName = actionName;
			this._model.size = ButtonSize.Default;
			this._model.ajaxOptions = ajaxOptions;
			this._model.actionTypePassed = ActionTypePassed.AjaxRegular;
		}

		/// <summary>
		/// Tagged AjaxRegular, the same as the overload without a controller name.
		/// </summary>
		public BootstrapActionLinkButtonBase(AjaxHelper ajax, string linkText, string actionName, string controllerName, AjaxOptions ajaxOptions){
			this.ajaxHelper = ajax;
			this._model.text = linkText;
			this._model.actionName = actionName;
			this._model.controllerName = controllerName;
			this._model.size = ButtonSize.Default;
			this._model.ajaxOptions = ajaxOptions;
			this._model.actionTypePassed = ActionTypePassed.AjaxRegular;
		}

		public TInput Protocol(string protocol)
		{
			this._model.protocol = protocol;
			return (TInput)this;
		}

		public TInput HostName(string hostName)
		{
			this._model.hostName = hostName;
			return (TInput)this;
		}

		public TInput Fragment(string fragment)
		{
			this._model.fragment = fragment;
			return (TInput)this;
		}
		
		public TInput RouteName(string routeName)
		{
			this._model.routeName = routeName;
			return (TInput)this;
		}

		/// <summary>
		/// The object is first turned into a dictionary and then merged. Repeated calls merge into
		/// the same routeValues collection instead of replacing it.
		/// </summary>
		public TInput RouteValues(object routeValues)
		{
			this._model.routeValues.MergeHtmlAttributes(routeValues.ToDictionary());
			return (TInput)this;
		}

		public TInput RouteValues(RouteValueDictionary routeValues)
		{
			this._model.routeValues.MergeHtmlAttributes(routeValues);
			return (TInput)this;
		}
		
		/// <summary>
		/// Only sets the flag. No member of this class clears it afterwards.
		/// </summary>
		public TInput DropDownToggle() {
			this._model.isDropDownToggle = true;
			return (TInput)this;
		}

		public TInput Title(string title)
		{
			this._model.title = title;
			return (TInput)this;
		}

		public TInput LinkTextAsHtml(bool isHtml = true)
		{
			this._model.isTextHtml = isHtml;
			return (TInput)this;
		}

		/// <summary>
		/// Overwrites the text given to the constructor.
		/// </summary>
		public TInput Text(string text)
		{
			this._model.text = text;
			return (TInput)this;
		}

		public TInput Name(string name)
		{
			this._model.name = name;
			return (TInput)this;
		}

		public TInput Id(string id)
		{
			this._model.id = id;
			return (TInput)this;
		}

		public TInput Value(string value)
		{
			this._model.value = value;
			return (TInput)this;
		}

		public TInput HtmlAttributes(System.Collections.Generic.IDictionary<string, object> htmlAttributes)
		{
			this._model.htmlAttributes.MergeHtmlAttributes(htmlAttributes);
			return (TInput)this;
		}

		public TInput HtmlAttributes(object htmlAttributes)
		{
			this._model.htmlAttributes.MergeHtmlAttributes(htmlAttributes.ToDictionary());
			return (TInput)this;
		}

		/// <summary>
		/// Goes through AddOrMergeCssClass on the "class" key, so classes from earlier calls are
		/// merged with this one rather than replaced.
		/// </summary>
		public TInput Class(string cssClass)
		{
			this._model.htmlAttributes.AddOrMergeCssClass("class", cssClass);
			return (TInput)this;
		}

		/// <summary>
		/// The object's properties are converted by ToHtmlDataAttributes before being merged into
		/// the same htmlAttributes collection as the other attributes.
		/// </summary>
		public TInput Data(object htmlDataAttributes)
		{
			this._model.htmlAttributes.MergeHtmlAttributes(htmlDataAttributes.ToHtmlDataAttributes());
			return (TInput)this;
		}

		/// <summary>
		/// Replaces the ButtonSize.Default set by the constructor.
		/// </summary>
		public TInput Size(ButtonSize size)
		{
			this._model.size = size;
			return (TInput)this;
		}

		public TInput ButtonBlock()
		{
			this._model.buttonBlock = true;
			return (TInput)this;
		}

		public TInput LoadingText(string loadingText)
		{
			this._model.loadingText = loadingText;
			return (TInput)this;
		}

		/// <summary>
		/// The string overload wraps the class in a new Icon. Each call assigns the field, so the
		/// last prepend call wins.
		/// </summary>
		public TInput PrependIcon(string cssClass)
		{
			this._model.iconPrepend = new Icon(cssClass);
			return (TInput)this;
		}

		public TInput PrependIcon(Icon icon)
		{
			this._model.iconPrepend = icon;
			return (TInput)this;
		}

		public TInput AppendIcon(string cssClass)
		{
			this._model.iconAppend = new Icon(cssClass);
			return (TInput)this;
		}

		public TInput AppendIcon(Icon icon)
		{
			this._model.iconAppend = icon;
			return (TInput)this;
		}

		public TInput Disabled(bool isDisabled = true)
		{
			this._model.disabled = isDisabled;
			return (TInput)this;
		}

		/// <summary>
		/// The tooltip's dictionary is merged into the ordinary htmlAttributes, not kept in a field
		/// of its own.
		/// </summary>
		public TInput Tooltip(Tooltip tooltip)
		{
			this._model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
			return (TInput)this;
		}

		public TInput Tooltip(string text)
		{
			this._model.htmlAttributes.MergeHtmlAttributes(new Tooltip(text).ToDictionary());
			return (TInput)this;
		}

		/// <summary>
		/// Adds autofocus with a null value, i.e. an attribute without a value. Passing false adds
		/// nothing and does not remove an earlier one: AutoFocus() followed by AutoFocus(false)
		/// still leaves autofocus in place.
		/// </summary>
		public TInput AutoFocus(bool isFocused = true)
		{
			if (isFocused)
			{
				var htmlAttributes = new Dictionary<string, object> { { "autofocus", null } };
				this._model.htmlAttributes.MergeHtmlAttributes(htmlAttributes);
			}

			return (TInput)this;
		}

		/// <summary>
		/// The confirm data attribute is always added. The body and title attributes are added only
		/// when their text is non-empty, so Confirm() alone adds a single attribute.
		/// </summary>
		public TInput Confirm(string bodyText = null, string title = null)
		{
			this._model.htmlAttributes.MergeHtmlAttributes(new { confirm = "true" }.ToHtmlDataAttributes());

			if (!string.IsNullOrEmpty(bodyText))
			{
				this._model.htmlAttributes.MergeHtmlAttributes(new { confirm_body = bodyText }.ToHtmlDataAttributes());
			}

			if (!string.IsNullOrEmpty(title))
			{
				this._model.htmlAttributes.MergeHtmlAttributes(new { confirm_title = title }.ToHtmlDataAttributes());
			}

			return (TInput)this;
		}

		/// <summary>
		/// An internal setter without a return value, so code in this assembly can set an icon
		/// without taking part in the chain.
		/// </summary>
		internal void SetPrependIcon(Icon icon)
		{
			this._model.iconPrepend = icon;
		}

		internal void SetAppendIcon(Icon icon)
		{
			this._model.iconAppend = icon;
		}

		/// <summary>
		/// The renderer runs on every call, so the output reflects the model at that moment. Both
		/// helpers are passed even though one of them is null.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual string ToHtmlString()
		{
			return Renderer.RenderActionLinkButton(this.htmlHelper, this.ajaxHelper, this._model);
		}

        /// <summary>
        /// Delegates to ToHtmlString, so converting the object to a string also yields the rendered
        /// markup.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
		public override string ToString()
		{
			return this.ToHtmlString();
		}

        /// <summary>
        /// These overrides only call the base. EditorBrowsable(Never) keeps them and the hiding
        /// GetType out of editor completion lists, leaving the builder methods visible.
        /// </summary>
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
