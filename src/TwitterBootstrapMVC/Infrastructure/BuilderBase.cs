/*
 * Base for builders used in a using block. The constructor writes the element's start tag straight
 * to the view's writer, and Dispose writes the matching end tag, so anything written between them
 * lands inside the element. A builder is made from either an HtmlHelper or an AjaxHelper; only the
 * matching helper field is set, and the other stays null. The HtmlHelper constructor can be told
 * to skip writing the start tag.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Web.Mvc;

namespace TwitterBootstrapMVC.Infrastructure
{
    public abstract class BuilderBase<TModel, T> : IDisposable
        where T : HtmlElement
    {
        [EditorBrowsable(EditorBrowsableState.Never)] public readonly HtmlHelper<TModel> htmlHelper;

        [EditorBrowsable(EditorBrowsableState.Never)] public readonly AjaxHelper<TModel> ajaxHelper;

        protected readonly TextWriter textWriter;
        protected readonly T element;

        /// <summary>
        /// The element must not be null. The writer is taken from the helper's ViewContext once, so
        /// all later writes by this builder go to that same writer.
        /// </summary>
        protected BuilderBase(HtmlHelper<TModel> htmlHelper, T element, bool notDisposable = false)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            this.element = element;
            this.htmlHelper = htmlHelper;
            textWriter = htmlHelper.ViewContext.Writer;
            if (!notDisposable)
                textWriter.Write(this.element.StartTag);
        }

        protected BuilderBase(AjaxHelper<TModel> ajaxHelper, T element)
        {
            if (element == null)
                throw new ArgumentNullException("element");

            this.element = element;
            this.ajaxHelper = ajaxHelper;
            textWriter = ajaxHelper.ViewContext.Writer;

            textWriter.Write(this.element.StartTag);
        }

        /// <summary>
        /// Null for a builder made from an AjaxHelper.
        /// </summary>
        public HtmlHelper<TModel> GetHtmlHelper() { return htmlHelper; }

        /// <summary>
        /// Writes the end tag to the writer captured at construction.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void Dispose()
        {
            textWriter.Write(element.EndTag);
        }

        /// <summary>
        /// These overrides only hide the object members from editor member lists through
        /// EditorBrowsable; each one defers to the base behaviour.
        /// </summary>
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
