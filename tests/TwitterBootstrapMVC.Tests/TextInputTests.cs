/*
 * Checks the markup of text inputs and simple controls built by a BootstrapBase over a three-field
 * Person model, either as exact strings or as fragments. Each test builds an HtmlHelper through
 * TestHelper.Html and sometimes sets model state or view data on it. It then passes the helper to
 * Entry, which first sets the static version to 3. Validation output is requested through the
 * version 2 extension ShowValidationMessage, which the test reaches through the V2 alias.
 */
using System.ComponentModel.DataAnnotations;
using System.Globalization;
using System.Web.Mvc;
using TwitterBootstrap3;
using TwitterBootstrapMVC.BootstrapMethods;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using Xunit;
using V2 = TwitterBootstrap2.V2Extensions;

namespace TwitterBootstrapMVC.Tests
{
    [Collection("Version")]
    public class TextInputTests
    {
        public class Person
        {
            /// <summary>
            /// The Display name, not the property name, becomes the placeholder text in the first
            /// test.
            /// </summary>
            [Required, Display(Name = "Full name")]
            public string Name { get; set; }
            public string Password { get; set; }
            public string Notes { get; set; }
        }

        private static BootstrapBase<Person> Entry(HtmlHelper<Person> html)
        {
            VersionSpecific.Version = 3;
            return new BootstrapBase<Person>(html);
        }

        [Fact]
        public void TextBoxFor_RendersValuePlaceholderSizeHelpTextAndPrependedIcon()
        {
            var html = TestHelper.Html(new Person { Name = "Ann" });
            // Only this view-data key makes the text box get a placeholder, because none of the
            // fluent calls asks for one.
            html.ViewData["BMVC.Globals.AlwaysIncludePlaceholder"] = true;

            var output = Entry(html).TextBoxFor(m => m.Name).Size(InputSize.Large).HelpText("As on your passport")
                .PrependIcon(new Icon("glyphicon glyphicon-user")).ToHtmlString();

            Assert.Contains("<div class=\"input-group\"><span class=\"input-group-addon\"><i class=\"glyphicon glyphicon-user\"></i></span><input", output);
            Assert.Contains("id=\"Name\" name=\"Name\"", output);
            Assert.Contains("value=\"Ann\"", output);
            Assert.Contains("placeholder=\"Full name\"", output);
            // The size class comes before form-control, so a change in class order fails this
            // check.
            Assert.Contains("class=\"input-lg form-control\"", output);
            // The help block comes after the input group's closing div, not inside it.
            Assert.EndsWith("</div><p class=\"help-block\">As on your passport</p>", output);
        }

        [Fact]
        public void TextBoxForAndTextAreaFor_InvalidFields_ShowErrorClassAndMessage()
        {
            var modelState = new ModelStateDictionary();
            // Errors are keyed by property name, and each control shows only the message under its
            // own field's key.
            modelState.AddModelError("Name", "Name is required");
            modelState.AddModelError("Notes", "Too long");
            var html = TestHelper.Html(new Person { Name = "", Notes = "Long text" }, modelState: modelState);
            var bootstrap = Entry(html);

            var textBox = V2.ShowValidationMessage(bootstrap.TextBoxFor(m => m.Name), true, HelpTextStyle.Block).ToHtmlString();
            var textArea = V2.ShowValidationMessage(bootstrap.TextAreaFor(m => m.Notes), true, HelpTextStyle.Block).ToHtmlString();

            Assert.Contains("input-validation-error", textBox);
            Assert.Contains("<span class=\"field-validation-error\">Name is required</span>", textBox);
            Assert.Contains("<textarea class=\"input-validation-error form-control\"", textArea);
            Assert.Contains("Long text</textarea><span class=\"field-validation-error\">Too long</span>", textArea);
        }

        [Fact]
        public void PasswordFor_NeverEchoesModelOrPostedValue()
        {
            var modelState = new ModelStateDictionary();
            // A posted value goes into model state alongside the model's own value, so the test
            // proves that neither source reaches the output.
            modelState.SetModelValue("Password", new ValueProviderResult("posted", "posted", CultureInfo.InvariantCulture));
            var html = TestHelper.Html(new Person { Password = "secret" }, modelState: modelState);

            var output = Entry(html).PasswordFor(m => m.Password).ToHtmlString();

            Assert.Contains("type=\"password\"", output);
            Assert.Contains("name=\"Password\"", output);
            Assert.DoesNotContain("secret", output);
            Assert.DoesNotContain("posted", output);
        }

        [Fact]
        public void Button_RendersStyledButtonElement()
        {
            var output = Entry(TestHelper.Html(new Person())).Button().Style(ButtonStyle.Primary)
                .Text("Save").Id("save").Name("action").Value("store").Size(ButtonSize.Large)
                .PrependIcon("glyphicon glyphicon-ok").Disabled().ToHtmlString();

            // Exact comparison, so this fixes the class order, the attribute order, the default
            // button type and the single space between the icon and the text.
            Assert.Equal("<button class=\"btn btn-lg btn-primary disabled\" id=\"save\" name=\"action\" type=\"button\" value=\"store\">"
                + "<i class=\"glyphicon glyphicon-ok\"></i> Save</button>", output);
        }

        [Fact]
        public void Link_RendersAnchorToTheUrl()
        {
            var output = Entry(TestHelper.Html(new Person())).Link("Home page", "/home").ToHtmlString();

            Assert.Equal("<a href=\"/home\">Home page</a>", output);
        }
    }
}
