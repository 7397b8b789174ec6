using System.ComponentModel;
using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.Controls
{
    public class CarouselBuilder<TModel> : BuilderBase<TModel, Carousel>
    {
        /// <summary>
        /// Counts the items so that only the first one is written active.
        /// </summary>
        private int ItemsCount { get; set; }

        internal CarouselBuilder(HtmlHelper<TModel> htmlHelper, Carousel carousel)
            : base(htmlHelper, carousel, false)
        {
            textWriter.Write("<div class=\"carousel-inner\">");
        }

        public CarouselCustomItem BeginItem()
        {
            ItemsCount += 1;
            return new CarouselCustomItem(textWriter, new UrlHelper(htmlHelper.ViewContext.RequestContext), ItemsCount == 1);
        }

        /// <summary>
        /// Writes the item and its image; the returned caption panel closes both the caption and
        /// the item.
        /// </summary>
        public CarouselCaptionPanel BeginCaptionedImage(string imageUrl, string alt)
        {
            ItemsCount += 1;
            var urlHelper = new UrlHelper(htmlHelper.ViewContext.RequestContext);
            textWriter.Write("<div class=\"item" + (ItemsCount == 1 ? " active" : "") + "\"><img src=\"" + urlHelper.Content(imageUrl) + "\" alt=\"" + alt + "\"/>");
            return new CarouselCaptionPanel(textWriter);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Dispose()
        {
            var href = "#" + element.htmlAttributes["id"];

            textWriter.Write("</div>"); // End of carousel-inner div

            // Under Bootstrap 2 the controls hold the HTML given, otherwise an icon span of the
            // class given.
            if (VersionSpecific.Version == 2)
            {
                textWriter.Write("<a class=\"left carousel-control\" href=\"" + href + "\" data-slide=\"prev\">" + element._prev + "</a>" +
                                 "<a class=\"right carousel-control\" href=\"" + href + "\" data-slide=\"next\">" + element._next + "</a>");
            }
            else
            {
                textWriter.Write("<a class=\"left carousel-control\" href=\"" + href + "\" data-slide=\"prev\"><span class=\"" + element._prev + "\"></span></a>" +
                                 "<a class=\"right carousel-control\" href=\"" + href + "\" data-slide=\"next\"><span class=\"" + element._next + "\"></span></a>");
            }

            base.Dispose();
        }
    }
}
