/*
 * Writes one collapsible accordion panel straight to the view's writer. The constructor emits the
 * heading and opens the body, content written in between lands inside, and Dispose closes it, so a
 * panel belongs in a using block.
 */
using System;
using System.IO;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Writes a panel's heading and opens its body on creation; Dispose closes the body, the
    /// collapsible part and the panel.
    /// </summary>
    public class AccordionPanel : IDisposable
    {
        private readonly TextWriter textWriter;

        internal AccordionPanel(TextWriter writer, string title, string accordionId, int index, bool isActive, bool isIndexed)
        {
            textWriter = writer;

            // Accordion "faq" with index 2 gives panelId "faq-2", the target of the heading link;
            // with isIndexed the title "Intro" becomes "2. Intro".
            var panelId = accordionId + "-" + index;
            if (isIndexed) title = index + ". " + title;

            // The version 2 markup and the version 3 markup each leave exactly three divs open,
            // which is what Dispose closes; " in" on the collapse div shows the active panel open.
            if (VersionSpecific.Version == 2)
            {
                textWriter.Write("<div class=\"accordion-group\"><div class=\"accordion-heading\">" +
                                 "<a class=\"accordion-toggle\" data-toggle=\"collapse\" data-parent=\"#" + accordionId + "\" href=\"#" + panelId + "\">" + title + "</a></div>" +
                                 "<div id=\"" + panelId + "\" class=\"accordion-body collapse" + (isActive ? " in" : "") + "\"><div class=\"accordion-inner\">");
            }
            else
            {
                textWriter.Write("<div class=\"panel panel-default\"><div class=\"panel-heading\"><h4 class=\"panel-title\">" +
                                 "<a data-toggle=\"collapse\" data-parent=\"#" + accordionId + "\" href=\"#" + panelId + "\">" + title + "</a></h4></div>" +
                                 "<div id=\"" + panelId + "\" class=\"panel-collapse collapse" + (isActive ? " in" : "") + "\"><div class=\"panel-body\">");
            }
        }

        public void Dispose()
        {
            textWriter.Write("</div></div></div>"); // End of body, collapse and panel divs
        }
    }
}
