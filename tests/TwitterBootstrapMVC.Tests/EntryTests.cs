/*
 * Tests the two entry objects: BootstrapBase, which wraps an HtmlHelper, and BootstrapAjax, which
 * wraps an AjaxHelper. The tests cover the licence gate, route parsing from a URL, forms, links,
 * buttons, the validation summary, global defaults and column classes. Entry sets version 3 and
 * wraps a supplied helper or a fresh one built on a new Person. Forms are built directly through
 * FormBuilder and written to a StringWriter, and their closing tag appears only after the builder
 * is disposed.
 */
using System;
using System.IO;
using System.Threading.Tasks;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using System.Web.Routing;
using TwitterBootstrap3;
using TwitterBootstrapMVC.BootstrapMethods;
using TwitterBootstrapMVC.BootstrapMethods.V3;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Controls.V3;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using Xunit;

namespace TwitterBootstrapMVC.Tests
{
    /// <summary>
    /// This class sets the static version too, so it joins the "Version" collection and does not
    /// run in parallel with the other classes that change it.
    /// </summary>
    [Collection("Version")]
    public class EntryTests
    {
        /// <summary>
        /// The model exists only so that expression helpers such as TextBoxFor(x =&gt; x.Name) have
        /// a property to bind to.
        /// </summary>
        public class Person
        {
            public string Name { get; set; }
        }

        /// <summary>
        /// This redirect result is shared by several tests. Its route values produce the URL
        /// /Account/Login wherever it is used as a form or link target.
        /// </summary>
        private static readonly RedirectToRouteResult Login = new RedirectToRouteResult(new RouteValueDictionary(new { controller = "Account", action = "Login" }));

        /// <summary>
        /// A caller can pass its own helper, for example one carrying model errors. Otherwise a
        /// helper for an empty Person is made.
        /// </summary>
        private static BootstrapBase<Person> Entry(HtmlHelper<Person> html = null)
        {
            VersionSpecific.Version = 3;
            return new BootstrapBase<Person>(html ?? TestHelper.Html(new Person()));
        }

        private static AjaxHelper<Person> UnobtrusiveAjax(StringWriter writer = null)
        {
            var ajax = TestHelper.Ajax(new Person(), writer);
            // With unobtrusive script on, ajax helpers emit data-ajax-* attributes. With it off,
            // the later test shows that they emit an onclick script.
            ajax.ViewContext.UnobtrusiveJavaScriptEnabled = true;
            return ajax;
        }

        // The only test that runs Configure: it checks the state before and after it.
        [Fact]
        public void LicenceGate_RefusesBeforeConfigure_AndWithLicenceMessageAfterIt()
        {
            // The entry objects in the other tests are constructed directly and never go through
            // html.Bootstrap(), so only this test meets the gate.
            var html = TestHelper.Html(new Person());
            var ajax = TestHelper.Ajax(new Person());

            // Before Configure both extension methods throw, and the message starts with the
            // instruction to run Configure.
            Assert.StartsWith("You must run 'Bootstrap.Configure();'", Assert.Throws<Exception>(() => html.Bootstrap()).Message);
            Assert.StartsWith("You must run 'Bootstrap.Configure();'", Assert.Throws<Exception>(() => ajax.Bootstrap()).Message);

            // Configure changes static state, so it must run after the first two assertions. After
            // it, the calls still throw, now with the licence message.
            TwitterBootstrapMVC.Bootstrap.Configure();

            Assert.Equal(TwitterBootstrapMVC.Bootstrap.LicenseErrorMessage, Assert.Throws<Exception>(() => html.Bootstrap()).Message);
            Assert.Equal(TwitterBootstrapMVC.Bootstrap.LicenseErrorMessage, Assert.Throws<Exception>(() => ajax.Bootstrap()).Message);
        }

        [Fact]
        public void RouteInfo_GivesControllerAndActionOfAnAppUrl()
        {
            TestHelper.Html(new Person()); // registers the Default route

            // RouteInfo removes the application path from the URL before matching routes, so
            // "/app/Home/About" with "/app" resolves to Home and About.
            var routeData = new RouteInfo(new Uri("http://localhost/app/Home/About"), "/app").RouteData;

            Assert.Equal("Home", routeData.GetRequiredString("controller"));
            Assert.Equal("About", routeData.GetRequiredString("action"));
            Assert.Equal("Home", new RouteInfo(new Uri("http://localhost/Home/About"), "/").RouteData.GetRequiredString("controller"));
            // Here "/application/Home" is not cut to "lication/Home", so the prefix is removed
            // only when it matches a whole path segment, and "application" becomes the controller.
            Assert.Equal("application", new RouteInfo(new Uri("http://localhost/application/Home"), "/app").RouteData.GetRequiredString("controller"));
            // A URL that is only the application path falls back to the default action Index.
            Assert.Equal("Index", new RouteInfo(new Uri("http://localhost/app"), "/app").RouteData.GetRequiredString("action"));
        }

        [Fact]
        public void BeginForm_WritesFormWithTypeAttributesAndRouteValues_AndClosesOnDispose()
        {
            var writer = new StringWriter();
            // The route value id 5 fills the third segment of the default route, which gives the
            // action URL /Home/Save/5.
            var form = new Form("Save", "Home").Type(FormType.Horizontal).Id("edit").Class("wide")
                .Data(new { Value = 1 }).Confirm("Sure?").RouteValues(new { id = 5 });

            // Constructing the builder writes the opening tag, and disposing it writes </form>
            // after "Body".
            using (new FormBuilder<Person>(TestHelper.Html(new Person(), writer), form, false))
            {
                writer.Write("Body");
            }

            var html = writer.ToString();
            Assert.StartsWith("<form action=\"/Home/Save/5\"", html);
            // The class passed to Class comes before the class that the form type adds.
            Assert.Contains("class=\"wide form-horizontal\"", html);
            Assert.Contains("id=\"edit\"", html);
            Assert.Contains("data-value=\"1\"", html);
            Assert.Contains("data-confirm=\"true\"", html);
            // Confirm writes data-confirm="true" plus a second attribute carrying the message.
            // Only that attribute's value is checked.
            Assert.Contains("=\"Sure?\"", html);
            Assert.EndsWith("method=\"post\">Body</form>", html);
        }

        [Fact]
        public void BeginForm_TargetsRouteNameOrActionResult_MergingRouteValues()
        {
            var writer = new StringWriter();
            var helper = TestHelper.Html(new Person(), writer);

            // Each builder is disposed at once, so every form is written empty. The route name
            // plus the controller and action values give /Home/List.
            new FormBuilder<Person>(helper, new Form().RouteName("Default").RouteValues(new { controller = "Home", action = "List" })
                .FormMethod(FormMethod.Get).Type(FormType.Inline), false).Dispose();
            // The redirect's route values are merged with id 3, which gives /Account/Login/3.
            new FormBuilder<Person>(helper, new Form(Login).RouteValues(new { id = 3 }), false).Dispose();
            // A task of an action result is accepted too, and its route values give the same URL
            // without an id.
            new FormBuilder<Person>(helper, new Form(Task.FromResult<ActionResult>(Login)), false).Dispose();

            var html = writer.ToString();
            Assert.Contains("<form action=\"/Home/List\" class=\"form-inline\" method=\"get\"></form>", html);
            Assert.Contains("<form action=\"/Account/Login/3\" method=\"post\"></form>", html);
            Assert.Contains("<form action=\"/Account/Login\" method=\"post\"></form>", html);
        }

        [Fact]
        public void AjaxBeginForm_WritesAjaxForm_WhoseFormGroupsInheritTypeAndWidths()
        {
            var writer = new StringWriter();
            var entry = new BootstrapAjax<Person>(UnobtrusiveAjax(writer));

            // Only the label width is set, yet the form renders as horizontal. Its form groups
            // inherit the width: labels get col-md-3 and controls get col-md-9, since 12 − 3 = 9.
            using (var form = entry.Begin(new Form("Save").LabelWidthMd(3), new AjaxOptions { UpdateTargetId = "result" }))
            {
                writer.Write(form.FormGroup().TextBoxFor(x => x.Name).ToHtmlString());
            }

            var html = writer.ToString();
            Assert.StartsWith("<form action=\"/Home/Save\" class=\"form-horizontal\"", html);
            Assert.Contains("data-ajax=\"true\"", html);
            Assert.Contains("data-ajax-update=\"#result\"", html);
            Assert.Contains("col-md-3", html);
            Assert.Contains("col-md-9", html);
            Assert.EndsWith("</form>", html);
        }

        [Fact]
        public void ActionLink_RendersTargetIconTooltipAndDisabled()
        {
            // PrependIcon puts an i element and a space before the text. Tooltip adds a title and
            // data-toggle. Disabled adds the class disabled.
            var html = Entry().ActionLink("Edit", "Edit", "Home").PrependIcon("glyphicon glyphicon-pencil").Tooltip("Change it").Disabled().ToHtmlString();

            Assert.Contains("href=\"/Home/Edit\"", html);
            Assert.Contains("><i class=\"glyphicon glyphicon-pencil\"></i> Edit</a>", html);
            Assert.Contains("title=\"Change it\"", html);
            Assert.Contains("data-toggle=\"tooltip\"", html);
            Assert.Contains("class=\"disabled\"", html);
        }

        [Fact]
        public void ActionLink_TargetsActionResultTaskAndAjax()
        {
            var entry = Entry();

            // An ActionResult and a Task of one resolve to the same URL.
            Assert.Equal("<a href=\"/Account/Login\">Log in</a>", entry.ActionLink("Log in", Login).ToHtmlString());
            Assert.Equal("<a href=\"/Account/Login\">Log in</a>", entry.ActionLink("Log in", Task.FromResult<ActionResult>(Login)).ToHtmlString());

            var ajaxLink = new BootstrapAjax<Person>(UnobtrusiveAjax()).ActionLink("Load", "List", new AjaxOptions { UpdateTargetId = "list" }).ToHtmlString();
            Assert.Contains("href=\"/Home/List\"", ajaxLink);
            Assert.Contains("data-ajax-update=\"#list\"", ajaxLink);
        }

        [Fact]
        public void AjaxActionLink_WithUnobtrusiveJavaScriptOff_RendersOnclickAndIcon()
        {
            // The ajax helper is used as made, so unobtrusive script stays off and the link
            // carries an onclick call. The apostrophes in the options are HTML-encoded as &#39;.
            var link = new BootstrapAjax<Person>(TestHelper.Ajax(new Person())).ActionLink("More", "More", new AjaxOptions { UpdateTargetId = "list" }).PrependIcon("glyphicon glyphicon-plus").ToHtmlString();

            Assert.Contains("href=\"/Home/More\"", link);
            Assert.Contains("onclick=\"Sys.Mvc.AsyncHyperlink.handleClick(this, new Sys.UI.DomEvent(event), {", link);
            Assert.Contains("updateTargetId: &#39;list&#39; });\"", link);
            Assert.Contains("><i class=\"glyphicon glyphicon-plus\"></i> More</a>", link);
        }

        [Fact]
        public void ActionLinkButton_RendersSizeStyleBlockAndLoadingText()
        {
            var html = Entry().ActionLinkButton("Save", "Save").Size(ButtonSize.Large).Style(ButtonStyle.Success).ButtonBlock().LoadingText("Saving...").ToHtmlString();

            // The classes come in a fixed order: btn, size, style, then block.
            Assert.Contains("class=\"btn btn-lg btn-success btn-block\"", html);
            Assert.Contains("data-loading-text=\"Saving...\"", html);
            Assert.Contains("href=\"/Home/Save\">Save</a>", html);
        }

        [Fact]
        public void ValidationSummary_WrapsErrorsInCloseableAlert()
        {
            var modelState = new ModelStateDictionary();
            // An error under the empty key belongs to the whole model, so the summary lists it.
            modelState.AddModelError("", "Login failed");
            var helper = TestHelper.Html(new Person(), modelState: modelState);

            // With closeable set, a close button goes inside the danger alert.
            var html = Entry(helper).ValidationSummary(closeable: true).ToHtmlString();

            Assert.Contains("alert alert-danger", html);
            Assert.Contains("<button class=\"close\" data-dismiss=\"alert\" type=\"button\">&times;</button>", html);
            Assert.Contains("<li>Login failed</li>", html);
        }

        [Fact]
        public void ValidationSummary_WithoutErrors_HidesCloseButtonAndAlertClass()
        {
            // With no errors, the summary is hidden through an inline style and has no alert
            // class, even though closeable was requested.
            var html = Entry().ValidationSummary(closeable: true).ToHtmlString();

            Assert.DoesNotContain("alert-danger", html);
            Assert.Contains("style=\"display: none;\"", html);
        }

        [Fact]
        public void Globals_ChangeDefaultClassOfLaterButtonsAndInputs()
        {
            var entry = Entry();

            // Settings changed through Globals apply to the helpers this entry creates afterwards.
            entry.Globals().ButtonStyle(ButtonStyle.Primary);
            entry.Globals().InputSize(InputSize.Large);

            Assert.Contains("class=\"btn btn-primary\"", entry.ActionLinkButton("Go", "Index").ToHtmlString());
            Assert.Contains("input-lg", entry.TextBoxFor(x => x.Name).ToHtmlString());
        }

        [Fact]
        public void ColClass_GivesColumnClassesOfTheSetSizesOnly()
        {
            // The classes follow the order of the sizes, not the order of the calls: Md is called
            // first but xs comes first. With no size set, the result is an empty string.
            Assert.Equal("col-xs-12 col-md-4", new BootstrapColClass().Md(4).Xs(12).ToHtmlString());
            Assert.Equal("", new BootstrapColClass().ToHtmlString());
        }
    }
}
