/*
 * Holds two builders on the shared action-link base. The control-group variant keeps the Ajax
 * helper and a control-group model. When it needs a typed HtmlHelper, it builds one lazily from
 * the Ajax helper's ViewContext, ViewDataContainer and RouteCollection. Label hands the button
 * model to BootstrapControlGroupLabeled. ToHtmlString instead builds a label model from the
 * control-group widths and renders through Renderer<TModel>. The plain BootstrapActionLinkButton
 * only forwards its constructors to the base.
 */
using System;
using System.ComponentModel;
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

namespace TwitterBootstrapMVC.Controls
{
	/// <summary>
	/// Every constructor here takes an AjaxHelper, so the typed HtmlHelper is always derived from
	/// it.
	/// </summary>
	public class BootstrapControlGroupActionLinkButton<TModel> : BootstrapActionLinkButtonBase<BootstrapControlGroupActionLinkButton<TModel>>
	{
		/// <summary>
		/// Built by Label() or ToHtmlString() from the Ajax helper's context.
		/// </summary>
		private HtmlHelper<TModel> html;
		private readonly AjaxHelper ajax;
		internal BootstrapControlGroupModel _controlGroupModel;

		public BootstrapControlGroupActionLinkButton(AjaxHelper ajax, string linkText, ActionResult result, AjaxOptions ajaxOptions, BootstrapControlGroupModel controlGroupModel) : base(ajax, linkText, result, ajaxOptions)
		{
			this.ajax = ajax;
			this._controlGroupModel = controlGroupModel;
		}

		public BootstrapControlGroupActionLinkButton(AjaxHelper ajax, string linkText, Task<ActionResult> taskResult, AjaxOptions ajaxOptions, BootstrapControlGroupModel controlGroupModel) : base(ajax, linkText, taskResult, ajaxOptions)
		{
			this.ajax = ajax;
			this._controlGroupModel = controlGroupModel;
		}

		public BootstrapControlGroupActionLinkButton(AjaxHelper ajax, string linkText, string actionName, AjaxOptions ajaxOptions, BootstrapControlGroupModel controlGroupModel) : base(ajax, linkText, actionName, ajaxOptions)
		{
			this.ajax = ajax;
			this._controlGroupModel = controlGroupModel;
		}

		public BootstrapControlGroupActionLinkButton(AjaxHelper ajax, string linkText, string actionName, string controllerName, AjaxOptions ajaxOptions, BootstrapControlGroupModel controlGroupModel) : base(ajax, linkText, actionName, controllerName, ajaxOptions){
			this.ajax = ajax;
			this._controlGroupModel = controlGroupModel;
		}
		
		/// <summary>
		/// The helper is built once and reused by later Label or ToHtmlString calls on the same
		/// instance. this._model itself is passed along, so settings chained before Label reach the
		/// labeled builder.
		/// </summary>
		public BootstrapControlGroupLabeled<TModel> Label ()
		{
			if (html == null)
			{
				html = new HtmlHelper<TModel>(ajax.ViewContext, ajax.ViewDataContainer, ajax.RouteCollection);
			}

			return new BootstrapControlGroupLabeled<TModel>(html, this._model, BootstrapInputType.ActionLinkButton, this._controlGroupModel);
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override string ToHtmlString()
		{
			// Same lazy creation as in Label, so ToHtmlString works whether or not Label ran
			// first.
			if (html == null) html = new HtmlHelper<TModel>(ajax.ViewContext, ajax.ViewDataContainer, ajax.RouteCollection);
			// The four label widths are copied from the control-group model.
			var labelModel = new BootstrapLabelModel
			{
				widthXs = _controlGroupModel.labelXs,
				widthSm = _controlGroupModel.labelSm,
				widthMd = _controlGroupModel.labelMd,
				widthLg = _controlGroupModel.labelLg
			};
			// The label class is computed by VersionSpecific.ControlLabel from the form type and
			// the same four widths, then stored as an attribute dictionary.
			labelModel.htmlAttributes = new { @class = VersionSpecific.ControlLabel(this._controlGroupModel.formType, this._controlGroupModel.labelXs, _controlGroupModel.labelSm, _controlGroupModel.labelMd, _controlGroupModel.labelLg) }.ToDictionary();

			// Both the built typed helper and the original Ajax helper go to the renderer along
			// with the button, label and control-group models.
			return Renderer<TModel>.RenderControlGroupActionLinkButton(this.html, this.ajax, this._model, labelModel, this._controlGroupModel);
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override string ToString()
		{
			return this.ToHtmlString();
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
	
	/// <summary>
	/// Adds no members. It closes the base's type parameter over itself so that the setters return
	/// BootstrapActionLinkButton.
	/// </summary>
	public class BootstrapActionLinkButton : BootstrapActionLinkButtonBase<BootstrapActionLinkButton>
	{
		public BootstrapActionLinkButton(HtmlHelper html, string linkText, ActionResult result) : base(html, linkText, result) { }

		public BootstrapActionLinkButton(HtmlHelper html, string linkText, Task<ActionResult> taskResult) : base(html, linkText, taskResult) { }

		public BootstrapActionLinkButton(HtmlHelper html, string linkText, string actionName) : base(html, linkText, actionName) { }

		public BootstrapActionLinkButton(HtmlHelper html, string linkText, string actionName, string controllerName) : base(html, linkText, actionName, controllerName) { }

		public BootstrapActionLinkButton(AjaxHelper ajax, string linkText, ActionResult result, AjaxOptions ajaxOptions) : base(ajax, linkText, result, ajaxOptions) { }

		public BootstrapActionLinkButton(AjaxHelper ajax, string linkText, Task<ActionResult> taskResult, AjaxOptions ajaxOptions) : base(ajax, linkText, taskResult, ajaxOptions) { }

		public BootstrapActionLinkButton(AjaxHelper ajax, string linkText, string actionName, AjaxOptions ajaxOptions) : base(ajax, linkText, actionName, ajaxOptions) { }

		public BootstrapActionLinkButton(AjaxHelper ajax, string linkText, string actionName, string controllerName, AjaxOptions ajaxOptions) : base(ajax, linkText, actionName, controllerName, ajaxOptions) { }
	}
}
