/*
 * Checks that each container helper writes its opening markup when begun and its closing markup
 * when disposed. Anything written to the same writer inside the using block therefore lands
 * between the two. Every test gets its entry object from Entry, which first sets the static
 * VersionSpecific.Version, and then reads the text the writer has collected. The assertions
 * compare exact fragments, so they depend on the order of the writes. The last test checks that
 * the same containers emit the older markup under version 2.
 */
using System.IO;
using TwitterBootstrap3;
using TwitterBootstrapMVC.BootstrapMethods;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using Xunit;
using V2 = TwitterBootstrap2.V2Extensions;

namespace TwitterBootstrapMVC.Tests
{
    /// <summary>
    /// Every class in the "Version" collection sets the static VersionSpecific.Version, and xUnit
    /// runs the classes of one collection one after another, so no two tests change that value at
    /// once.
    /// </summary>
    [Collection("Version")]
    public class ContainerTests
    {
        /// <summary>
        /// The version is set before any builder exists, so each test gets the markup of the
        /// version it passes. Everything the helper renders goes into the given writer.
        /// </summary>
        private static BootstrapBase<object> Entry(int version, StringWriter writer)
        {
            VersionSpecific.Version = version;
            return new BootstrapBase<object>(TestHelper.Html<object>(null, writer));
        }

        [Fact]
        public void Alert_WithColourCloseableAndLongMessage_RendersOneColouredAlert()
        {
            // ToHtmlString returns the markup instead of writing it. The absence of alert-danger
            // shows that Style replaces the default colour rather than adding a second one.
            var html = Entry(3, new StringWriter()).Alert("<strong>Saved</strong> all").Style(AlertColor.Success).Closeable().IsLongMessage().ToHtmlString();

            Assert.Contains("alert-success", html);
            Assert.Contains("alert-block", html);
            Assert.DoesNotContain("alert-danger", html);
            // The close button comes before the message, and the strong tag survives unencoded.
            Assert.Contains("data-dismiss=\"alert\">&times;</button><strong>Saved</strong> all</div>", html);
        }

        [Fact]
        public void BeginAlert_WritesCloseButtonBeforeTheBlockContent()
        {
            var writer = new StringWriter();
            // Begin writes the opening div and the close button at once, and disposing writes the
            // closing div, so "Body" lands after the button.
            using (Entry(3, writer).Begin(new Alert().Closeable().Style(AlertColor.Info)))
            {
                writer.Write("Body");
            }

            var html = writer.ToString();
            Assert.StartsWith("<div", html);
            Assert.Contains("alert-info", html);
            Assert.DoesNotContain("alert-danger", html);
            // EndsWith proves that the button was written when the alert was begun, not when it
            // was closed.
            Assert.EndsWith("data-dismiss=\"alert\">&times;</button>Body</div>", html);
        }

        [Fact]
        public void BeginButtonGroup_WithButtonsLinkButtonAndDropDown_RendersGroup()
        {
            var writer = new StringWriter();
            // The group also creates child builders. The drop-down inside it closes its own list
            // and wrapper before the group's div closes.
            using (var group = Entry(3, writer).Begin(new ButtonGroup()))
            {
                writer.Write(group.Button().Style(ButtonStyle.Success).ToHtmlString());
                writer.Write(group.ActionLinkButton("Edit", "Edit", "Home").ToHtmlString());
                // A drop-down inside a group becomes its own nested btn-group div, and its toggle
                // button takes the style given to Style.
                using (var dropDown = group.BeginDropDown(new DropDown("More").Style(ButtonStyle.Primary)))
                {
                    writer.Write(dropDown.ActionLink("Delete", "Delete", "Home").ToHtmlString());
                }
            }

            var html = writer.ToString();
            Assert.StartsWith("<div class=\"btn-group\">", html);
            // Matches with a pattern is used here because the attribute order around the class is
            // not fixed.
            Assert.Matches("<button [^>]*btn-success[^>]*></button>", html);
            Assert.Matches("<a [^>]*btn[^>]*>Edit</a>", html);
            Assert.Contains("<button type=\"button\" class=\"btn btn-primary dropdown-toggle\" data-toggle=\"dropdown\">More <span class=\"caret\"></span></button><ul class=\"dropdown-menu\"><li><a ", html);
            // The first of the two closing divs closes the drop-down's group and the second closes
            // the outer group.
            Assert.EndsWith(">Delete</a></li></ul></div></div>", html);
        }

        [Fact]
        public void BeginButtonGroup_Forms_OpenAndCloseAGroupDiv()
        {
            var writer = new StringWriter();
            var bootstrap = Entry(3, writer);
            // These are the three overloads: no argument, HTML attributes and a group type. Each
            // writes an empty div because its using block is empty.
            using (bootstrap.BeginButtonGroup()) { }
            using (bootstrap.BeginButtonGroup(new { @class = "pull-right" })) { }
            using (bootstrap.BeginButtonGroup(ButtonGroupType.DropUp)) { }

            var html = writer.ToString();
            Assert.Contains("<div class=\"btn-group\"></div>", html);
            // The given class is merged into the class attribute, so the pattern allows other
            // classes around pull-right.
            Assert.Matches("<div class=\"[^\"]*pull-right[^\"]*\"></div>", html);
            Assert.Contains("<div class=\"btn-group dropup\"></div>", html);
        }

        [Fact]
        public void BeginNav_MarksTheCurrentRoutesItemActive()
        {
            var writer = new StringWriter();
            using (var nav = Entry(3, writer).Begin(new Nav().Style(NavType.Pills)))
            {
                // Only the link whose route matches the current request gets class active. The
                // assertion expects the Index link to be that one and the About link to have a
                // bare li.
                writer.Write(nav.ActionLink("Home", "Index", "Home").ToHtmlString());
                writer.Write(nav.ActionLink("About", "About", "Home").ToHtmlString());
            }

            var html = writer.ToString();
            Assert.StartsWith("<ul class=\"nav nav-pills\">", html);
            Assert.Matches("<li class=\"active\"><a [^>]*>Home</a></li><li><a [^>]*>About</a></li></ul>$", html);
        }

        [Fact]
        public void BeginTabs_WithHeadersDropDownAndPane_RendersTabbable()
        {
            var writer = new StringWriter();
            using (var tabs = Entry(3, writer).Begin(new Tabs()))
            {
                writer.Write(tabs.Tab("Home", "Index", "Home").ToHtmlString());
                writer.Write(tabs.Tab("About", "About", "Home").ToHtmlString());
                // A drop-down among the tabs becomes an li of class dropdown that holds its own
                // menu list.
                using (var dropDown = tabs.BeginDropDown(new DropDown("More")))
                {
                    writer.Write(dropDown.ActionLink("Contact", "Contact", "Home").ToHtmlString());
                }
                // Beginning a pane first closes the header list, then opens tab-content and marks
                // this first pane active.
                using (tabs.BeginPane())
                {
                    writer.Write("Content");
                }
            }

            var html = writer.ToString();
            Assert.StartsWith("<div class=\"tabbable\"><ul class=\"nav nav-tabs\">", html);
            Assert.Matches("<li class=\"active\"><a [^>]*>Home</a></li><li><a [^>]*>About</a></li><li class=\"dropdown\"><button ", html);
            Assert.EndsWith(">Contact</a></li></ul></li></ul><div class=\"tab-content\"><div class=\"tab-pane active\">Content</div></div></div>", html);
        }

        [Fact]
        public void BeginTabs_WithoutPane_ClosesTheStyledListItself()
        {
            var writer = new StringWriter();
            // With no pane begun, disposing the tabs closes the header list itself. Style and
            // Justified each add one class to it.
            using (Entry(3, writer).Begin(new Tabs().Style(NavType.Pills).Justified())) { }

            Assert.Equal("<div class=\"tabbable\"><ul class=\"nav nav-pills nav-justified\"></ul></div>", writer.ToString());
        }

        [Fact]
        public void BeginAccordion_OpensOnlyTheActivePanel()
        {
            var writer = new StringWriter();
            // ActivePanel is 1-based, and panels are numbered in the order BeginPanel is called.
            // The second panel gets id faq-2, and 2 equals the active number, so only it gets
            // "collapse in".
            using (var accordion = Entry(3, writer).Begin(new Accordion("faq").ActivePanel(2)))
            {
                using (accordion.BeginPanel("First")) writer.Write("A");
                using (accordion.BeginPanel("Second")) writer.Write("B");
            }

            var html = writer.ToString();
            Assert.Contains("panel-group", html);
            Assert.Contains("id=\"faq\"", html);
            Assert.Contains("<div class=\"panel panel-default\"><div class=\"panel-heading\"><h4 class=\"panel-title\"><a data-toggle=\"collapse\" data-parent=\"#faq\" href=\"#faq-1\">First</a></h4></div>", html);
            Assert.Contains("<div id=\"faq-1\" class=\"panel-collapse collapse\"><div class=\"panel-body\">A</div></div></div>", html);
            // The last closing div closes the panel-group.
            Assert.Contains("<div id=\"faq-2\" class=\"panel-collapse collapse in\"><div class=\"panel-body\">B</div></div></div></div>", html);
        }

        [Fact]
        public void BeginCarousel_WithCaptionedAndCustomItems_RendersFirstActiveAndControls()
        {
            var writer = new StringWriter();
            // The first item gets class active whatever its kind is. The prev and next controls,
            // which link to "#" plus the carousel id, are written on dispose after carousel-inner.
            using (var carousel = Entry(3, writer).Begin(new Carousel("slides")))
            {
                using (carousel.BeginCaptionedImage("/img/1.png", "One")) writer.Write("Caption");
                using (carousel.BeginItem()) writer.Write("Custom");
            }

            var html = writer.ToString();
            Assert.Contains("carousel slide", html);
            Assert.Contains("<div class=\"carousel-inner\"><div class=\"item active\"><img src=\"/img/1.png\" alt=\"One\"/><div class=\"carousel-caption\">Caption</div></div><div class=\"item\">Custom</div></div>", html);
            Assert.EndsWith("<a class=\"left carousel-control\" href=\"#slides\" data-slide=\"prev\"><span class=\"glyphicon glyphicon-chevron-left\"></span></a>"
                + "<a class=\"right carousel-control\" href=\"#slides\" data-slide=\"next\"><span class=\"glyphicon glyphicon-chevron-right\"></span></a></div>", html);
        }

        [Fact]
        public void Version2_ContainersUseBootstrap2Markup()
        {
            var writer = new StringWriter();
            // Every container below writes into the same writer, so the assertions look for each
            // fragment anywhere in the combined text.
            var bootstrap = Entry(2, writer);
            // Stacked usings are disposed innermost first, so the submenu closes, then the
            // drop-down, then the group.
            using (var group = bootstrap.Begin(new ButtonGroup()))
            using (var dropDown = group.BeginDropDown(new DropDown("More")))
            using (V2.BeginSubMenu(dropDown, new DropDown("Sub"))) { }
            // Under version 2 the Error colour gives the class alert-error.
            using (bootstrap.Begin(V2.Style(new Alert(), TwitterBootstrap2.AlertColor.Error))) { }
            // With ActivePanel(1) the first panel's body gets "collapse in" and uses the
            // accordion-* class names.
            using (var accordion = bootstrap.Begin(new Accordion("faq").ActivePanel(1)))
            using (accordion.BeginPanel("First")) { }
            // NextHtml replaces only the content of the next control, and the previous control
            // keeps its default &lsaquo;.
            using (bootstrap.Begin(V2.NextHtml(new Carousel("slides"), "Next"))) { }

            var html = writer.ToString();
            Assert.Contains("<div class=\"btn-group\"><button type=\"button\" class=\"btn btn-default dropdown-toggle\" data-toggle=\"dropdown\">More <span class=\"caret\"></span></button><ul class=\"dropdown-menu\">"
                + "<li class=\"dropdown-submenu\"><a tabindex=\"-1\" href=\"#\">Sub</a><ul class=\"dropdown-menu\"></ul></li></ul></div>", html);
            Assert.Contains("<div class=\"alert alert-error\"></div>", html);
            Assert.Contains("<div class=\"accordion-group\"><div class=\"accordion-heading\"><a class=\"accordion-toggle\" data-toggle=\"collapse\" data-parent=\"#faq\" href=\"#faq-1\">First</a></div>"
                + "<div id=\"faq-1\" class=\"accordion-body collapse in\"><div class=\"accordion-inner\"></div></div></div>", html);
            Assert.Contains("data-slide=\"prev\">&lsaquo;</a>", html);
            Assert.Contains("data-slide=\"next\">Next</a></div>", html);
        }
    }
}
