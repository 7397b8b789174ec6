/*
 * Base for elements a builder wraps around content. It keeps the tag name and an attribute
 * dictionary, which subclasses and builders fill through the merge helpers. On request it produces
 * the start tag with those attributes and the matching end tag.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Infrastructure
{
    /// <summary>
    /// An element a builder opens and closes. With a null tag name both tags are empty: the
    /// builder writes its own.
    /// </summary>
    public abstract class HtmlElement
    {
        private readonly string tagName;

        internal IDictionary<string, object> htmlAttributes = new Dictionary<string, object>();

        protected HtmlElement(string tagName)
        {
            this.tagName = tagName;
        }

        internal string StartTag
        {
            get
            {
                if (tagName == null) return "";
                var tag = new TagBuilder(tagName);
                // Attributes are formatted and merged each time the property is read, so changes
                // made before the builder writes the tag are included.
                tag.MergeHtmlAttributes(htmlAttributes.FormatHtmlAttributes());
                return tag.ToString(TagRenderMode.StartTag);
            }
        }

        internal string EndTag
        {
            get { return tagName == null ? "" : "</" + tagName + ">"; }
        }

        /// <summary>Adds the class unless it is already there.</summary>
        internal void EnsureClass(string cssClass)
        {
            htmlAttributes.AddOrMergeCssClass("class", cssClass);
        }

        protected void SetHtmlAttributes(IDictionary<string, object> attributes)
        {
            htmlAttributes.MergeHtmlAttributes(attributes);
        }

        protected void SetHtmlAttributes(object attributes)
        {
            htmlAttributes.MergeHtmlAttributes(attributes.ToDictionary());
        }

        protected void MergeHtmlDataAttributes(object dataAttributes)
        {
            htmlAttributes.MergeHtmlAttributes(dataAttributes.ToHtmlDataAttributes());
        }
    }
}
