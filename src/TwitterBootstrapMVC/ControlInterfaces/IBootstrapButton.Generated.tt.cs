/*
 * A fluent contract for building a button that renders itself as HTML through IHtmlString; each
 * setter returns T, so calls chain until the markup is written out.
 */
namespace TwitterBootstrapMVC.ControlInterfaces
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Web;
	using System.Web.Mvc;

	public interface IBootstrapButton<T> : IHtmlString
	{
		T Id(string id);

		T Text(string text);

		T Name(string name);

		T Value(string value);

		T HtmlAttributes(System.Collections.Generic.IDictionary<string, object> htmlAttributes);

		T HtmlAttributes(object htmlAttributes);

		T Class(string cssClass);

		T Data(object htmlDataAttributes);

		T Size(ButtonSize size);

		T ButtonBlock();

		T PrependIcon(string cssClass);

		T PrependIcon(Icon icon);

		T AppendIcon(string cssClass);

		T AppendIcon(Icon icon);

		/// <summary>
		/// With the default argument, calling Disabled() with no value disables the button.
		/// </summary>
		T Disabled(bool isDisabled = true);

		T Tooltip(Tooltip tooltip);

		T Tooltip(string text);

		/// <summary>
		/// These object members are hidden from editor completion so that only builder methods
		/// show.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		Type GetType();

		[EditorBrowsable(EditorBrowsableState.Never)]
		int GetHashCode();

		[EditorBrowsable(EditorBrowsableState.Never)]
		string ToString();

		/// <summary>
		/// The new modifier redeclares IHtmlString's member so it can carry this attribute.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		new string ToHtmlString();

		[EditorBrowsable(EditorBrowsableState.Never)]
		bool Equals(object obj);
	}
}
