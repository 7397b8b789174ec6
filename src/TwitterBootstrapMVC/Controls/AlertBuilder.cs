/*
 * Builds a Bootstrap alert through the base builder, which gives this constructor the output
 * writer and the alert element.
 */
using System.Web.Mvc;
using System.Web.UI;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Renderers;

namespace TwitterBootstrapMVC.Controls
{
    #region AlertBuilder


    /// <summary>
    /// Builds a Bootstrap alert
    /// </summary>
    public class AlertBuilder<TModel> : BuilderBase<TModel, Controls.Alert>
    {
        internal AlertBuilder(HtmlHelper<TModel> htmlHelper, Alert alert) : base(htmlHelper, alert, false) {
            // Writing this in the constructor puts the close button ahead of any content the view
            // later writes inside the alert.
            if (element._closeable) textWriter.Write("<button type=\"button\" class=\"close\" data-dismiss=\"alert\">&times;</button>");
        }
    }
    #endregion
}
