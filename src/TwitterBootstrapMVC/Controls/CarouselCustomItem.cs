/*
 * Writes the opening div of one carousel item and closes it on Dispose. Only the first item gets
 * the active class, which makes it the slide shown initially. Content written inside the using
 * block lands in the item.
 */
using System;
using System.IO;
using System.Web.Mvc;

namespace TwitterBootstrapMVC.Controls
{
    public class CarouselCustomItem : IDisposable
    {
        private readonly TextWriter textWriter;
        private readonly UrlHelper urlHelper;

        internal CarouselCustomItem(TextWriter writer, UrlHelper urlHelper, bool isFirstItem)
        {
            textWriter = writer;
            this.urlHelper = urlHelper;

            // Start the item in the main carousel div
            textWriter.Write(isFirstItem ? "<div class=\"item active\">" : "<div class=\"item\">");
        }

        #region IDisposable members

        public void Dispose()
        {
            textWriter.Write("</div>"); //End of item div
        }

        #endregion
    }
}
