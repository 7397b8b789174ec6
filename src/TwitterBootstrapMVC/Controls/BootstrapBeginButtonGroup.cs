/*
 * Opens a div with the btn-group class by writing its start tag straight to the view's writer in
 * the constructor. It closes the div by writing "</div>" in Dispose, so the content written
 * between construction and disposal, as in a using block, lands inside the group. The overloads
 * differ only in which extra attributes or classes go on the start tag.
 */
using System;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.TypeExtensions;
using System.ComponentModel;

namespace TwitterBootstrapMVC.Controls
{
	public class BootstrapBeginButtonGroup : IDisposable
	{
		private HtmlHelper html;

		public BootstrapBeginButtonGroup(HtmlHelper html)
		{
			var button_group = new TagBuilder("div");
			button_group.AddCssClass("btn-group");
			this.html = html;
			html.ViewContext.Writer.Write(button_group.ToString(TagRenderMode.StartTag));
		}

		public BootstrapBeginButtonGroup(HtmlHelper html, object htmlAttributes)
		{
			var button_group = new TagBuilder("div");
			// The caller's attributes are merged before AddCssClass, so btn-group is added to any
			// class passed in rather than being replaced by it.
			button_group.MergeHtmlAttributes(htmlAttributes.ToDictionary().FormatHtmlAttributes());
			button_group.AddCssClass("btn-group");
			this.html = html;
			html.ViewContext.Writer.Write(button_group.ToString(TagRenderMode.StartTag));
		}

		public BootstrapBeginButtonGroup(HtmlHelper html, ButtonGroupType type)
		{
			var button_group = new TagBuilder("div");
			// Only Vertical and DropUp add an extra class. Any other value yields a plain
			// btn-group.
			if (type == ButtonGroupType.Vertical) button_group.AddCssClass("btn-group-vertical");
			if (type == ButtonGroupType.DropUp) button_group.AddCssClass("dropup");
			button_group.AddCssClass("btn-group");
			this.html = html;
			html.ViewContext.Writer.Write(button_group.ToString(TagRenderMode.StartTag));
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public void Dispose()
		{
			// Writes unconditionally, so each Dispose call emits another closing tag.
			this.html.ViewContext.Writer.Write("</div>");
		}

        [EditorBrowsable(EditorBrowsableState.Never)]
		public override string ToString()
		{
			return base.ToString();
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
