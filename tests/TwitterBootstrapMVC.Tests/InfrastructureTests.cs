/*
 * Tests behaviour that many controls share, through a BootstrapBase over a one-field Person model.
 * A page-wide button style or input size set through Globals() applies to later controls until a
 * control sets its own. Icon add-ons wrap a text box in an input group, and an enum drop-down
 * shows Description texts. Each test sets the static VersionSpecific.Version first, so the class
 * is in the "Version" xUnit collection, which does not run its tests in parallel.
 */
using System.ComponentModel;
using TwitterBootstrap3;
using TwitterBootstrapMVC.BootstrapMethods;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using Xunit;

namespace TwitterBootstrapMVC.Tests
{
    /// <summary>
    /// Shared rules the controls rest on: page-wide defaults, input-group add-ons and enum texts.
    /// </summary>
    [Collection("Version")]
    public class InfrastructureTests
    {
        /// <summary>
        /// Each member has a Description, so the test can tell the rendered texts apart from the
        /// member names Red and Green.
        /// </summary>
        public enum Shade
        {
            [Description("Bright red")] Red,
            [Description("Leaf green")] Green
        }

        public class Person
        {
            public string Name { get; set; }
            /// <summary>
            /// Nullable and left null by Entry, so the drop-down built from it should have no
            /// option marked selected.
            /// </summary>
            public Shade? Favourite { get; set; }
        }

        private static BootstrapBase<Person> Entry()
        {
            // Set on every call before the helper is built, because the version is static state
            // shared with the other tests in the collection.
            VersionSpecific.Version = 3;
            return new BootstrapBase<Person>(TestHelper.Html(new Person { Name = "Ann" }));
        }

        [Fact]
        public void PageWideButtonStyleIsTheDefaultAndAButtonsOwnStyleWins()
        {
            var bootstrap = Entry();
            Assert.Contains("btn-default", bootstrap.Button().ToHtmlString());

            // From here on, buttons from this bootstrap object that have no style of their own
            // render btn-primary instead of btn-default.
            bootstrap.Globals().ButtonStyle(ButtonStyle.Primary);

            Assert.Contains("btn-primary", bootstrap.Button().ToHtmlString());
            var own = bootstrap.Button().Style(ButtonStyle.Danger).ToHtmlString();
            Assert.Contains("btn-danger", own);
            // The button's own Danger style replaces the page-wide style instead of being added to
            // it.
            Assert.DoesNotContain("btn-primary", own);
        }

        [Fact]
        public void PageWideInputSizeIsTheDefaultAndAnInputsOwnSizeWins()
        {
            var bootstrap = Entry();
            // With no page-wide size set, the text box has no size class.
            Assert.DoesNotContain("input-lg", bootstrap.TextBoxFor(m => m.Name).ToHtmlString());

            bootstrap.Globals().InputSize(InputSize.Large);

            Assert.Contains("input-lg", bootstrap.TextBoxFor(m => m.Name).ToHtmlString());
            var own = bootstrap.TextBoxFor(m => m.Name).Size(InputSize.Small).ToHtmlString();
            Assert.Contains("input-sm", own);
            Assert.DoesNotContain("input-lg", own);
        }

        [Fact]
        public void PrependedAndAppendedIconsWrapTheInputInAnInputGroup()
        {
            // The anonymous object's data_slot property becomes a data-slot attribute on the
            // prepended span only, and the appended span has no attributes.
            var html = Entry().TextBoxFor(m => m.Name)
                .PrependIcon(new Icon("icon-{odd}"), new { data_slot = "{1}" })
                .AppendIcon(new Icon("glyphicon glyphicon-ok"))
                .ToHtmlString();

            Assert.StartsWith("<div class=\"input-group\"><span class=\"input-group-addon\" data-slot=\"{1}\"><i class=\"icon-{odd}\"></i></span><input ", html);
            Assert.EndsWith("/><span class=\"input-group-addon\"><i class=\"glyphicon glyphicon-ok\"></i></span></div>", html);
            Assert.Contains("value=\"Ann\"", html);
        }

        [Fact]
        public void NullableEnumDropDownListsTheDescriptionsWithNoneSelected()
        {
            var html = Entry().DropDownListFromEnumFor(m => m.Favourite).ToHtmlString();

            Assert.Contains("<option value=\"Red\">Bright red</option>", html);
            Assert.Contains("<option value=\"Green\">Leaf green</option>", html);
            Assert.DoesNotContain("selected", html);
        }
    }
}
