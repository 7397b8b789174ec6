/*
 * Builds a Bootstrap alert div. The constructor starts the class list with "alert", plus
 * "alert-danger" when VersionSpecific.Version is 3. Chained setters add classes, ids and
 * attributes or mark the alert closeable. ToHtmlString formats the attribute dictionary into a
 * TagBuilder and writes an optional close button ahead of the message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.TypeExtensions;
using System.ComponentModel;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.Controls
{
	public class BootstrapAlert : IHtmlString
	{
		private bool _closeable { get; set; }
		private string _alerthtml { get; set; }
		internal IDictionary<string, object> _htmlAttributes { get; set; }

		/// <summary>
		/// alertHtml is placed into InnerHtml as it stands, so it is treated as markup.
		/// </summary>
		public BootstrapAlert(string alertHtml)
		{
			this._alerthtml = alertHtml;
			this._closeable = false;
			this._htmlAttributes = new System.Collections.Generic.Dictionary<string, object>();
			this._htmlAttributes.AddOrMergeCssClass("class", "alert");

			// Only version 3 gets a default colour class. Other versions carry just "alert" until
			// Class is called.
			if (VersionSpecific.Version == 3)
			{
				this._htmlAttributes.AddOrMergeCssClass("class", "alert-danger");
			}
		}

		public BootstrapAlert Closeable()
		{
			this._closeable = true;
			return this;
		}

		public BootstrapAlert IsLongMessage()
		{
			this._htmlAttributes.AddOrMergeCssClass("class", "alert-block");
			return this;
		}

		public BootstrapAlert HtmlAttributes(IDictionary<string, object> htmlAttributes)
		{
			this._htmlAttributes.MergeHtmlAttributes(htmlAttributes);
			return this;
		}

		public BootstrapAlert HtmlAttributes(object htmlAttributes)
		{
			this._htmlAttributes.MergeHtmlAttributes(htmlAttributes.ToDictionary());
			return this;
		}

		/// <summary>
		/// Uses AddOrReplace, so a later Id call overrides an earlier id instead of merging with
		/// it.
		/// </summary>
		public BootstrapAlert Id(string id)
		{
			this._htmlAttributes.AddOrReplace("id", id);
			return this;
		}

		public BootstrapAlert Class(string cssClass)
		{
			this._htmlAttributes.AddOrMergeCssClass("class", cssClass);
			return this;
		}

		public BootstrapAlert Data(object htmlDataAttributes)
		{
			this._htmlAttributes.MergeHtmlAttributes(htmlDataAttributes.ToHtmlDataAttributes());
			return this;
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public string ToHtmlString()
		{
			// The dictionary is formatted before being merged into the TagBuilder.
			var attributes = this._htmlAttributes.FormatHtmlAttributes();
			var div = new TagBuilder("div");
			div.MergeHtmlAttributes(attributes);
			// When closeable, the close button with data-dismiss="alert" comes before the message.
			// Otherwise an empty string is written, leaving only the message.
			div.InnerHtml = string.Format("{0}{1}", (this._closeable ? "<button type=\"button\" class=\"close\" data-dismiss=\"alert\">&times;</button>" : string.Empty), this._alerthtml);
			return div.ToString(TagRenderMode.Normal);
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
}
