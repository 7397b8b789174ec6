using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Routing;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Renderers;
using TwitterBootstrapMVC.TypeExtensions;
using VersionSpecific = TwitterBootstrapMVC.Infrastructure.ConfigurationClasses.VersionSpecific;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// The base class for BootstrapActionLink<TInput> which adds chaining functionality
    /// </summary>
    public class BootstrapActionLinkBase<TInput> : IHtmlString
        where TInput : BootstrapActionLinkBase<TInput>
    {
        /// <summary>
        /// Each constructor sets exactly one of html or ajax and leaves the other null. Both are
        /// passed to Renderer.RenderActionLink.
        /// </summary>
        private readonly HtmlHelper html;
        private readonly AjaxHelper ajax;
        /// <summary>
        /// Every fluent call writes into this one model, and nothing is rendered until
        /// ToHtmlString. Call order only matters where two calls set the same field or attribute.
        /// </summary>
        protected BootstrapActionLinkModel _model = new BootstrapActionLinkModel();

        #region Constructors
        /// <summary>
        /// Bootstrap action link which renders <a></a> tag
        /// </summary>
        public BootstrapActionLinkBase(HtmlHelper html, string linkText, ActionResult result)
        {
            this.html = html;
            _model.linkText = linkText;
            _model.result = result;
            // actionTypePassed tells the renderer which fields hold the target: result,
            // taskResult, or actionName with controllerName. Each constructor fills only the
            // fields for its own kind.
            _model.actionTypePassed = ActionTypePassed.HtmlActionResult;
        }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag with async task<ActionResult>
        /// </summary>
        public BootstrapActionLinkBase(HtmlHelper html, string linkText, Task<ActionResult> taskResult)
        {
            this.html = html;
            _model.linkText = linkText;
            _model.taskResult = taskResult;
            _model.actionTypePassed = ActionTypePassed.HtmlTaskResult;
        }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag
        /// </summary>
        public BootstrapActionLinkBase(HtmlHelper html, string linkText, string actionName)
        {
            this.html = html;
            _model.linkText = linkText;
            _model.actionName = actionName;
            _model.actionTypePassed = ActionTypePassed.HtmlRegular;
        }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag
        /// </summary>
        public BootstrapActionLinkBase(HtmlHelper html, string linkText, string actionName, string controllerName)
        {
            this.html = html;
            _model.linkText = linkText;
            _model.actionName = actionName;
            _model.controllerName = controllerName;
            _model.actionTypePassed = ActionTypePassed.HtmlRegular;
        }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag which leverages the MVC ajax infrastructure
        /// </summary>
        public BootstrapActionLinkBase(AjaxHelper ajax, string linkText, ActionResult result, AjaxOptions ajaxOptions)
        {
            this.ajax = ajax;
            _model.linkText = linkText;
            _model.result = result;
            _model.ajaxOptions = ajaxOptions;
            _model.actionTypePassed = ActionTypePassed.AjaxActionResult;
        }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag which leverages the MVC ajax infrastructure with async task<ActionResult>
        /// </summary>
        public BootstrapActionLinkBase(AjaxHelper ajax, string linkText, Task<ActionResult> taskResult, AjaxOptions ajaxOptions)
        {
            this.ajax = ajax;
            _model.linkText = linkText;
            _model.taskResult = taskResult;
            _model.ajaxOptions = ajaxOptions;
            _model.actionTypePassed = ActionTypePassed.AjaxTaskResult;
        }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag which leverages the MVC ajax infrastructure
        /// </summary>
        public BootstrapActionLinkBase(AjaxHelper ajax, string linkText, string actionName, AjaxOptions ajaxOptions)
        {
            this.ajax = ajax;
            _model.linkText = linkText;
            _model.actionName = actionName;
            _model.ajaxOptions = ajaxOptions;
            _model.actionTypePassed = ActionTypePassed.AjaxRegular;
        }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag which leverages the MVC ajax infrastructure
        /// </summary>
        public BootstrapActionLinkBase(AjaxHelper ajax, string linkText, string actionName, string controllerName, AjaxOptions ajaxOptions)
        {
            this.ajax = ajax;
            _model.linkText = linkText;
            _model.actionName = actionName;
            _model.controllerName = controllerName;
            _model.ajaxOptions = ajaxOptions;
            // A controller name does not change the kind; this stays AjaxRegular like the
            // action-only overload.
            _model.actionTypePassed = ActionTypePassed.AjaxRegular;
        }
        #endregion

        #region Fluent Methods

        /// <summary>
        /// Set the id of the link
        /// </summary>
        public TInput Id(string id)
        {
            this._model.id = id;
            // This cast works because each subclass names itself as TInput, as BootstrapActionLink
            // does. Chained calls then keep returning the derived type with its extra members.
            return (TInput)this;
        }

        /// <summary>
        /// Set the protocol of the url
        /// </summary>
        public TInput Protocol(string protocol)
        {
            this._model.protocol = protocol;
            return (TInput)this;
        }

        /// <summary>
        /// Set the host name of the url
        /// </summary>
        public TInput HostName(string hostName)
        {
            this._model.hostName = hostName;
            return (TInput)this;
        }

        /// <summary>
        /// Set the url fragment
        /// </summary>
        public TInput Fragment(string fragment)
        {
            this._model.fragment = fragment;
            return (TInput)this;
        }

        /// <summary>
        /// The name of the route that is used to generate the URL.
        /// </summary>
        public TInput RouteName(string routeName)
        {
            this._model.routeName = routeName;
            return (TInput)this;
        }

        /// <summary>
        /// Merges the provider htmlAttributes with pre-existing htmlAttributes
        /// </summary>
        public TInput HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            // This merges into the attributes already collected. Entries from Class, Data, Tooltip
            // and Confirm all build up in the same dictionary.
            this._model.htmlAttributes.MergeHtmlAttributes(htmlAttributes);
            return (TInput)this;
        }


        /// <summary>
        /// Merges the provider htmlAttributes with pre-existing htmlAttributes
        /// </summary>
        public TInput HtmlAttributes(object htmlAttributes)
        {
            this._model.htmlAttributes.MergeHtmlAttributes(htmlAttributes.ToDictionary());
            return (TInput)this;
        }

        /// <summary>
        /// Add a CSS Class
        /// </summary>
        public TInput Class(string cssClass)
        {
            this._model.htmlAttributes.AddOrMergeCssClass("class", cssClass);
            return (TInput)this;
        }


        public TInput Data(object htmlDataAttributes)
        {
            // Data goes through ToHtmlDataAttributes before merging, the same path Confirm uses
            // for its tbmvc_ entries.
            this._model.htmlAttributes.MergeHtmlAttributes(htmlDataAttributes.ToHtmlDataAttributes());
            return (TInput)this;
        }

        /// <summary>
        /// Provide route values
        /// </summary>
        public TInput RouteValues(object routeValues)
        {
            // Route values are kept in a dictionary separate from htmlAttributes.
            this._model.routeValues.MergeHtmlAttributes(routeValues.ToDictionary());
            return (TInput)this;
        }

        /// <summary>
        /// Provide route values
        /// </summary>
        public TInput RouteValues(RouteValueDictionary routeValues)
        {
            this._model.routeValues.MergeHtmlAttributes(routeValues);
            return (TInput)this;
        }

        ///<summary>
        /// Render a Disabled button
        /// </summary>
        public TInput Disabled(bool isDisabled = true)
        {
            // Passing false clears an earlier Disabled() call.
            _model.disabled = isDisabled;

            return (TInput)this;
        }

        /// <summary>
        /// Renders DropDown specific markup
        /// </summary>
        public TInput DropDownToggle()
        {
            _model.isDropDownToggle = true;
            return (TInput)this;
        }

        /// <summary>
        /// Add's a pre-pre-fixed icon using the css class name specified
        /// </summary>
        public TInput PrependIcon(string cssClass)
        {
            // A link holds one prepended icon and one appended icon; a later call replaces the
            // earlier one.
            this._model.iconPrepend =  new Icon(cssClass);
            return (TInput)this;
        }

        /// <summary>
        /// Add's a pre-pre-fixed icon
        /// </summary>
        public TInput PrependIcon(Icon icon)
        {
            this._model.iconPrepend = icon;
            return (TInput)this;
        }

        /// <summary>
        /// Add an icon using the appended css class name specified
        /// </summary>
        public TInput AppendIcon(string cssClass)
        {
            this._model.iconAppend = new Icon(cssClass);
            return (TInput)this;
        }

        /// <summary>
        /// Add an icon
        /// </summary>
        public TInput AppendIcon(Icon icon)
        {
            this._model.iconAppend = icon;
            return (TInput)this;
        }

        /// <summary>
        /// Sets title attribute for <a></a> tag
        /// </summary>
        public TInput Title(string title)
        {
            _model.title = title;

            return (TInput)this;
        }

        /// <summary>
        /// Adds tooltip
        /// </summary>
        public TInput Tooltip(Tooltip tooltip)
        {
            this._model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());

            return (TInput)this;
        }

        /// <summary>
        /// Adds tooltip
        /// </summary>
        public TInput Tooltip(string text)
        {
            this._model.htmlAttributes.MergeHtmlAttributes(new Tooltip(text).ToDictionary());

            return (TInput)this;
        }

        /// <summary>
        /// Not needed as of version 3.11.7 - now default behavior
        /// </summary>
        [Obsolete("Behavior of this method is now enabled by default", false)]
        public TInput LinkTextAsHtml(bool isHtml = true)
        {
            // This does nothing: isHtml is ignored and the link comes back unchanged, so existing
            // chains still compile.
            return (TInput) this;
        }

        /// <summary>
        /// Because this is internal, only code in this assembly can choose a wrapping tag. The
        /// control-group link also sets _model.wrapTag directly.
        /// </summary>
        internal TInput WrapInto(string tag)
        {
            _model.wrapTag = tag;
            return (TInput)this;
        }

        internal TInput WrapTagControllerAware(bool aware)
        {
            _model.wrapTagControllerAware = aware;
            return (TInput)this;
        }

        internal TInput WrapTagControllerAndActionAware(bool aware)
        {
            _model.wrapTagControllerAndActionAware = aware;
            return (TInput)this;
        }

        public TInput Confirm(string bodyText = null, string title = null)
        {
            // The confirmation marker is always added, even with no texts. Body and title are
            // added only when non-empty, so null or "" leaves any value from an earlier Confirm
            // call in place.
            this._model.htmlAttributes.MergeHtmlAttributes(new {tbmvc_is_confirmation = "true"}.ToHtmlDataAttributes());

            if (!string.IsNullOrEmpty(bodyText))
                this._model.htmlAttributes.MergeHtmlAttributes(new{tbmvc_confirmation_body_text = bodyText}.ToHtmlDataAttributes());

            if (!string.IsNullOrEmpty(title))
                this._model.htmlAttributes.MergeHtmlAttributes(new { tbmvc_confirmation_title = title }.ToHtmlDataAttributes());

            return (TInput) this;
        }
        #endregion

        // Below internal implementation used by the control group builder override

        internal void SetPrependIcon(Icon icon)
        {
            // This has the same effect as PrependIcon but returns nothing, for callers that do not
            // chain.
            this._model.iconPrepend = icon;
        }

        internal void SetAppendIcon(Icon icon)
        {
            this._model.iconAppend = icon;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            // Rendering happens only here. Because the type is an IHtmlString, Razor writes the
            // returned markup without HTML-encoding it.
            return Renderer.RenderActionLink(html, ajax, this._model);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            // ToString renders too, so concatenating the link into a string yields its markup.
            return ToHtmlString();
        }

        /// <summary>
        /// These object members are re-declared only to hide them from IntelliSense, which leaves
        /// just the fluent methods in the completion list; behaviour is unchanged.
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

        /// <summary>
        /// new hides object.GetType rather than overriding it, since it is not virtual. Code
        /// holding the link as object still calls the original.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Type GetType()
        {
            return base.GetType();
        }

    }

    /// <summary>
    /// Bootstrap action link which renders <a></a> tag (EXTENDED FOR CHAINING)
    /// </summary>
    public class BootstrapActionLink : BootstrapActionLinkBase<BootstrapActionLink>
    {
        /// <summary>
        /// Bootstrap action link which renders <a></a> tag
        /// </summary>
        public BootstrapActionLink(HtmlHelper html, string linkText, ActionResult result) 
            : base(html, linkText, result) { }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag with async task<ActionResult>
        /// </summary>
        public BootstrapActionLink(HtmlHelper html, string linkText, Task<ActionResult> taskResult) 
            : base(html, linkText, taskResult) { }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag
        /// </summary>
        public BootstrapActionLink(HtmlHelper html, string linkText, string actionName) 
            : base(html, linkText, actionName) { }
        /// <summary>
        /// Bootstrap action link which renders <a></a> tag
        /// </summary>
        public BootstrapActionLink(HtmlHelper html, string linkText, string actionName, string controllerName) 
            : base(html, linkText, actionName, controllerName) { }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag which leverages the MVC ajax infrastructure
        /// </summary>
        public BootstrapActionLink(AjaxHelper ajax, string linkText, ActionResult result, AjaxOptions ajaxOptions) 
            : base(ajax, linkText, result, ajaxOptions) { }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag which leverages the MVC ajax infrastructure with async task<ActionResult>
        /// </summary>
        public BootstrapActionLink(AjaxHelper ajax, string linkText, Task<ActionResult> taskResult, AjaxOptions ajaxOptions) 
            : base(ajax, linkText, taskResult, ajaxOptions) { }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag which leverages the MVC ajax infrastructure
        /// </summary>
        public BootstrapActionLink(AjaxHelper ajax, string linkText, string actionName, AjaxOptions ajaxOptions) 
            : base(ajax, linkText, actionName, ajaxOptions) { }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag which leverages the MVC ajax infrastructure
        /// </summary>
        public BootstrapActionLink(AjaxHelper ajax, string linkText, string actionName, string controllerName, AjaxOptions ajaxOptions) 
            : base(ajax, linkText, actionName, controllerName, ajaxOptions) { }
    }

    /// <summary>
    /// Bootstrap action link which renders <a></a> tag (EXTENDED FOR CHAINING)
    /// </summary>
    public class BootstrapControlGroupActionLink<TModel> : BootstrapActionLinkBase<BootstrapControlGroupActionLink<TModel>>
    {
        /// <summary>
        /// This hides the base class's private html. No constructor here sets it; it is built by
        /// Label() or ToHtmlString().
        /// </summary>
        private System.Web.Mvc.HtmlHelper<TModel> html;
        /// <summary>
        /// A copy of ajax is kept here because the base class's ajax field is private and Label
        /// needs it.
        /// </summary>
        private readonly AjaxHelper ajax;

        internal BootstrapControlGroupModel _controlGroupModel;

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag which leverages the MVC ajax infrastructure
        /// </summary>
        public BootstrapControlGroupActionLink(System.Web.Mvc.AjaxHelper ajax, string linkText, System.Web.Mvc.ActionResult result,
            System.Web.Mvc.Ajax.AjaxOptions ajaxOptions, BootstrapControlGroupModel controlGroupModel) 
            : base(ajax, linkText, result, ajaxOptions)
        {
            this.ajax = ajax;
            this._controlGroupModel = controlGroupModel;
        }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag which leverages the MVC ajax infrastructure with async task<ActionResult>
        /// </summary>
        public BootstrapControlGroupActionLink(System.Web.Mvc.AjaxHelper ajax, string linkText, Task<ActionResult> taskResult,
            System.Web.Mvc.Ajax.AjaxOptions ajaxOptions, BootstrapControlGroupModel controlGroupModel) 
            : base(ajax, linkText, taskResult, ajaxOptions)
        {
            this.ajax = ajax;
            this._controlGroupModel = controlGroupModel;
        }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag which leverages the MVC ajax infrastructure
        /// </summary>
        public BootstrapControlGroupActionLink(System.Web.Mvc.AjaxHelper ajax, string linkText, string actionName,
            System.Web.Mvc.Ajax.AjaxOptions ajaxOptions, BootstrapControlGroupModel controlGroupModel) 
            : base(ajax, linkText, actionName, ajaxOptions)
        {
            this.ajax = ajax;
            this._controlGroupModel = controlGroupModel;
        }

        /// <summary>
        /// Bootstrap action link which renders <a></a> tag which leverages the MVC ajax infrastructure
        /// </summary>
        public BootstrapControlGroupActionLink(System.Web.Mvc.AjaxHelper ajax, string linkText, string actionName, string controllerName,
            System.Web.Mvc.Ajax.AjaxOptions ajaxOptions, BootstrapControlGroupModel controlGroupModel) 
            : base(ajax, linkText, actionName, controllerName, ajaxOptions)
        {
            this.ajax = ajax;
            this._controlGroupModel = controlGroupModel;
        }

        /// <summary>
        /// Renders as a static label (<div class="form-control-static"></div>)
        /// </summary>
        public BootstrapControlGroupLabeled<TModel> Label()
        {
            // Every constructor of this class takes an AjaxHelper, so the HtmlHelper is built from
            // its view context, view data container and routes. A second Label call reuses the
            // first one.
            if (html == null) this.html = new HtmlHelper<TModel>(ajax.ViewContext, ajax.ViewDataContainer, ajax.RouteCollection);

            // The link is wrapped in a div with form-control-static so it sits in the form row as
            // static text.
            this._model.wrapTag = "div";
            this._model.wrapTagHtmlAttrs.AddOrMergeCssClass("class", "form-control-static");

            // The labeled group receives the same _model, so fluent settings made before Label
            // carry over.
            return new BootstrapControlGroupLabeled<TModel>(html, _model, BootstrapInputType.ActionLink, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToHtmlString()
        {
            if (html == null) html = new HtmlHelper<TModel>(ajax.ViewContext, ajax.ViewDataContainer, ajax.RouteCollection);
            // The same wrapping as in Label is applied here, so the row looks the same whether or
            // not Label was called.
            this._model.wrapTag = "div";
            this._model.wrapTagHtmlAttrs.AddOrMergeCssClass("class", "form-control-static");


            // The label takes the control group's four column widths. Its class comes from
            // VersionSpecific.ControlLabel, using the form type and those widths.
            var controlLabel = new BootstrapLabelModel
                               {
                                   widthXs = _controlGroupModel.labelXs,
                                   widthSm = _controlGroupModel.labelSm,
                                   widthMd = _controlGroupModel.labelMd,
                                   widthLg = _controlGroupModel.labelLg,
                                   htmlAttributes = new { @class = VersionSpecific.ControlLabel(_controlGroupModel.formType, _controlGroupModel.labelXs, _controlGroupModel.labelSm, _controlGroupModel.labelMd, _controlGroupModel.labelLg) }.ToDictionary()
                               };


            return Renderer<TModel>.RenderControlGroupActionLink(html, ajax, this._model, controlLabel, _controlGroupModel);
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
