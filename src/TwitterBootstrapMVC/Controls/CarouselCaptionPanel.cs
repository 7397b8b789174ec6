/*
 * Writes an opening carousel-caption div when constructed. Dispose closes two divs, the caption
 * and the item div around it, so this panel must be the last block inside a carousel item whose
 * div is still open.
 */
using System;
using System.IO;
using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Controls
{
    public class CarouselCaptionPanel : IDisposable
    {
        private readonly TextWriter textWriter;

        internal CarouselCaptionPanel(TextWriter writer)
        {
            textWriter = writer;
            textWriter.Write("<div class=\"carousel-caption\">");
        }

        public void Dispose()
        {
            textWriter.Write("</div>" + // End of carousel caption div
                            "</div>"); // End of item active div
        }
    }
}
