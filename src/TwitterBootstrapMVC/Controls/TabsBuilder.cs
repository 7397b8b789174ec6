using System;
using System.ComponentModel;
using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure;

namespace TwitterBootstrapMVC.Controls
{
    public class TabsBuilder<TModel> : BuilderBase<TModel, Tabs>
    {
        private bool paneBegun;

        /// <summary>
        /// Opens the tab list after the outer div; it stays open for the tab headers until the
        /// first pane is begun.
        /// </summary>
        internal TabsBuilder(HtmlHelper<TModel> htmlHelper, Tabs tabs)
            : base(htmlHelper, tabs, false)
        {
            textWriter.Write("<ul class=\"nav " + (element._tabsClass ?? "nav-tabs") + (element._justified ? " nav-justified" : "") + "\">");
        }

        /// <summary>
        /// A tab header: the link wrapped in an li that is marked active on the current route.
        /// </summary>
        public BootstrapActionLink Tab(string linkText, string actionName, string controllerName)
        {
            return new BootstrapActionLink(htmlHelper, linkText, actionName, controllerName).WrapInto("li").WrapTagControllerAndActionAware(true);
        }

        /// <summary>
        /// The first pane closes the tab list and opens the tab content. The pane holds the current
        /// route's content, so it is written active.
        /// </summary>
        public IDisposable BeginPane()
        {
            return new DisposableHelper(
                () =>
                {
                    if (!paneBegun)
                    {
                        textWriter.Write("</ul><div class=\"tab-content\">");
                        paneBegun = true;
                    }
                    textWriter.Write("<div class=\"tab-pane active\">");
                },
                () => textWriter.Write("</div>"));
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override void Dispose()
        {
            // Closes the tab content if a pane was begun, else the still open tab list.
            textWriter.Write(paneBegun ? "</div>" : "</ul>");
            base.Dispose();
        }
    }
}
