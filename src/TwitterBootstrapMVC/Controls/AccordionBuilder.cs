/*
 * Writes an accordion through the base builder's text writer. Each BeginPanel call creates a panel
 * numbered in call order and passes it the accordion's id and indexing flag. A panel is marked
 * active when its number equals the accordion's active-panel value.
 */
using System.ComponentModel;
using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.Controls
{
    #region AccordionBuilder

    public class AccordionBuilder<TModel> : BuilderBase<TModel, Accordion>
    {
        private int PanelsCount { get; set; }

        internal AccordionBuilder(HtmlHelper<TModel> htmlHelper, Accordion accordion) 
            : base(htmlHelper, accordion, false) { }

        public AccordionPanel BeginPanel(string title)
        {
            // Numbering starts at 1, so the first BeginPanel call gets panel 1.
            PanelsCount += 1;
            return new AccordionPanel(textWriter, title, element.Id, PanelsCount, PanelsCount == element._activePanel, element._isIndexed);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Dispose()
        {
            base.Dispose();
        }
    }
    #endregion
}
