/*
 * Tests form groups, which render a label, a control, help text and a validation message as one
 * block. Group builds a horizontal form with LabelWidthMd(3), so labels get col-md-3 and controls
 * get col-md-9, since 12 − 3 = 9. Invalid makes a helper whose model state holds one error for a
 * field. The Account annotations decide the label text and the required asterisk. The last test
 * switches to version 2 and checks its control-group markup.
 */
using System.ComponentModel.DataAnnotations;
using System.Web;
using System.Web.Mvc;
using System.Web.Mvc.Ajax;
using TwitterBootstrap3;
using TwitterBootstrapMVC.BootstrapMethods;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using Xunit;
using V2 = TwitterBootstrap2.V2Extensions;

namespace TwitterBootstrapMVC.Tests
{
    /// <summary>
    /// This class sets the static version too, hence the shared collection that keeps it from
    /// running in parallel.
    /// </summary>
    [Collection("Version")]
    public class FormGroupTests
    {
        /// <summary>
        /// The member names become the radio values and labels, and the member positions become the
        /// id suffixes.
        /// </summary>
        public enum Shade { Light, Dark }

        /// <summary>
        /// Required marks Name with an asterisk. MVC treats non-nullable value types as implicitly
        /// required, so the bool and enum properties get one too.
        /// </summary>
        public class Account
        {
            [Required, Display(Name = "Full name")]
            public string Name { get; set; }
            [Display(Name = "Remember me")]
            public bool Remember { get; set; }
            public bool Active { get; set; }
            public Shade Shade { get; set; }
        }

        /// <summary>A form group of a horizontal form with labels 3 columns wide.</summary>
        private static BootstrapControlGroupBase<Account> Group(HtmlHelper<Account> html)
        {
            VersionSpecific.Version = 3;
            // The form builder is only a source of groups here. None of these tests dispose it, so
            // the form tags never enter the output.
            return new FormBuilder<Account>(html, new Form().Type(FormType.Horizontal).LabelWidthMd(3), false).FormGroup();
        }

        private static HtmlHelper<Account> Invalid(Account account, string field, string error)
        {
            var modelState = new ModelStateDictionary();
            modelState.AddModelError(field, error);
            return TestHelper.Html(account, modelState: modelState);
        }

        [Fact]
        public void FormGroup_OnHorizontalForm_RendersLabelControlHelpTextAndError()
        {
            // The model keeps "Ann" while the Name field has an error, so the input shows the
            // value and the error class.
            var html = Invalid(new Account { Name = "Ann" }, "Name", "Name is required");

            var output = Group(html).TextBoxFor(m => m.Name).HelpText("As on your passport").ToHtmlString();

            Assert.Contains("has-error form-group\"><label", output);
            Assert.Contains("<label class=\"control-label col-md-3\" for=\"Name\">Full name<span class=\"required\">*</span></label>", output);
            Assert.Contains("<div class=\"col-md-9\"><input class=\"input-validation-error form-control\"", output);
            Assert.Contains("value=\"Ann\"", output);
            // The help text comes before the validation message, and both sit inside the control
            // column.
            Assert.Contains("<p class=\"help-block\">As on your passport</p><span class=\"field-validation-error\">Name is required</span></div>", output);
        }

        [Fact]
        public void ControlGroupBase_TakesTypeAndWidths_OrRendersPlainGroup()
        {
            VersionSpecific.Version = 3;
            var html = Invalid(new Account { Name = "Ann" }, "Name", "Too short");
            // Setting this ViewData key to false suppresses the message text, but the group still
            // gets has-error.
            html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] = false;

            // The widths come in two runs of four, first for the label and then for the control.
            // As col-sm-4 and col-sm-6 show, the second value of each run is the sm width. A
            // control width given explicitly is used as is, not derived as 12 − 4.
            var sized = new BootstrapControlGroupBase<Account>(html, FormType.Horizontal, null, 4, null, null, null, 6, null, null).PasswordFor(m => m.Name).ToHtmlString();
            // A group built from the helper alone has no form type or widths, so no column classes
            // appear.
            var plain = new BootstrapControlGroupBase<Account>(html).TextAreaFor(m => m.Name).ToHtmlString();

            Assert.Contains("<label class=\"control-label col-sm-4\" for=\"Name\">", sized);
            Assert.Contains("<div class=\"col-sm-6\"><input", sized);
            Assert.Contains("<label class=\"control-label\" for=\"Name\">Full name", plain);
            Assert.Contains("has-error", plain);
            Assert.DoesNotContain("col-", plain);
            Assert.DoesNotContain("Too short", plain);
        }

        [Fact]
        public void CheckBoxAndRadioTrueFalse_RenderTheirInputs()
        {
            var html = TestHelper.Html(new Account { Remember = true, Active = false });
            var group = Group(html);

            // The checkbox has an empty div in the label column. The input sits inside a label in
            // the control column, next to a hidden input with value false.
            var checkBox = group.CheckBoxFor(m => m.Remember).ToHtmlString();
            // The true and false radios get ids ending in _t and _f. Active is false, so the No
            // radio is checked.
            var trueFalse = group.RadioButtonTrueFalseFor(m => m.Active).ToHtmlString();

            Assert.Contains("<div class=\"control-label col-md-3\"></div><div class=\"col-md-9\"><label for=\"Remember\"><input checked=\"checked\"", checkBox);
            Assert.Contains("type=\"checkbox\" value=\"true\" /><input name=\"Remember\" type=\"hidden\" value=\"false\" /> Remember me<span class=\"required\">*</span></label></div>", checkBox);
            Assert.Contains("<label class=\"control-label col-md-3\" for=\"Active\">Active<span class=\"required\">*</span></label><div class=\"col-md-9\">", trueFalse);
            Assert.Contains("<input id=\"Active_t\" name=\"Active\" type=\"radio\" value=\"true\" /> Yes</label>", trueFalse);
            Assert.Contains("<input checked=\"checked\" id=\"Active_f\" name=\"Active\" type=\"radio\" value=\"false\" /> No</label>", trueFalse);
        }

        [Fact]
        public void InputListFromEnum_WithAndWithoutLabel_RendersLabelAndOneInputPerMember()
        {
            var html = TestHelper.Html(new Account { Shade = Shade.Dark });

            // Each enum member gives one radio, with ids Shade_0 and Shade_1. Dark is the model
            // value, so that radio is checked.
            var output = Group(html).RadioButtonsFromEnumFor(m => m.Shade).Label().ToHtmlString();
            var unlabelled = Group(html).CheckBoxesFromEnumFor(m => m.Shade).ToHtmlString();

            Assert.Contains("<label class=\"control-label col-md-3\" for=\"Shade\">Shade<span class=\"required\">*</span></label><div class=\"col-md-9\">", output);
            // Even without a Label call, the enum list renders the property's label.
            Assert.Contains("<label class=\"control-label col-md-3\" for=\"Shade\">Shade", unlabelled);
            Assert.Contains("<input id=\"Shade_0\" name=\"Shade\" type=\"radio\" value=\"Light\" /> Light</label>", output);
            Assert.Contains("<input checked=\"checked\" id=\"Shade_1\" name=\"Shade\" type=\"radio\" value=\"Dark\" /> Dark</label>", output);
        }

        [Fact]
        public void CustomAndText_RenderTheirContentBesideTheirLabel()
        {
            var group = Group(TestHelper.Html(new Account()));

            // The two contents are joined by one space, and the label is empty because no LabelFor
            // was called.
            var custom = group.Custom(new HtmlString("<b>one</b>"), new HtmlString("<b>two</b>")).ToHtmlString();
            var labelled = group.Custom(new HtmlString("<b>one</b>"));
            // The return value is ignored, and the later output shows the label, so LabelFor
            // changes this builder in place.
            labelled.LabelFor(m => m.Name);
            var text = group.Text("Open daily").ToHtmlString();

            Assert.Contains("<label class=\"control-label col-md-3\"></label><div class=\"col-md-9\"><b>one</b> <b>two</b></div>", custom);
            Assert.Contains("<label class=\"control-label col-md-3\" for=\"Name\">Full name", labelled.ToHtmlString());
            Assert.Contains("<div class=\"col-md-9\"><div class=\"form-control-static\">Open daily</div></div>", text);
        }

        [Fact]
        public void DisplayEditorAndDisplayText_RenderTheValueWithItsLabel()
        {
            // Outside a web host the view engines cannot look for template files; without them MVC
            // uses its default templates.
            ViewEngines.Engines.Clear();
            var group = Group(TestHelper.Html(new Account { Name = "Ann" }));

            // DisplayFor's label has no for attribute and no asterisk. The value comes through the
            // default display template inside a static-text div.
            var display = group.DisplayFor(m => m.Name).ToHtmlString();
            // The default editor template supplies the text-box single-line input, and Label()
            // adds the asterisk.
            var editor = group.EditorFor(m => m.Name).Label().ToHtmlString();
            // DisplayTextFor's label does have a for attribute but still no asterisk.
            var displayText = group.DisplayTextFor(m => m.Name).ToHtmlString();

            Assert.Contains("<label class=\"control-label col-md-3\">Full name</label><div class=\"col-md-9\"><div class='form-control-static'>Ann</div></div>", display);
            Assert.Contains("Full name<span class=\"required\">*</span></label>", editor);
            Assert.Contains("class=\"text-box single-line\"", editor);
            Assert.Contains("value=\"Ann\"", editor);
            Assert.Contains("<label class=\"control-label col-md-3\" for=\"Name\">Full name</label><div class=\"col-md-9\"><div class=\"form-control-static\">Ann</div></div>", displayText);
        }

        [Fact]
        public void LinkGroups_RenderWithAndWithoutLabel()
        {
            var html = TestHelper.Html(new Account());
            // Through an HtmlHelper, the ajax link still gets an onclick script, and the group
            // wraps it in a static-text div.
            var link = Group(html).ActionLink("About", "About", "Home", new AjaxOptions()).ToHtmlString();
            var ajax = TestHelper.Ajax(new Account());
            // With a horizontal type and no widths set, the group falls back to col-lg-2 labels
            // and col-lg-10 controls.
            var ajaxGroup = new FormBuilder<Account>(ajax, new Form().Type(FormType.Horizontal), false).FormGroup();
            var button = ajaxGroup.ActionLinkButton("Save", "Save", new AjaxOptions()).Label().ToHtmlString();

            Assert.Contains("<div class=\"col-md-9\"><div class=\"form-control-static\"><a", link);
            Assert.Contains("<a href=\"/Home/About\" onclick=\"Sys.Mvc.AsyncHyperlink.handleClick(", link);
            Assert.Contains(">About</a></div></div>", link);
            Assert.Contains("<label class=\"control-label col-lg-2\"></label><div class=\"col-lg-10\"><a class=\"btn btn-default\"", button);
            Assert.Contains("href=\"/Home/Save\" onclick=", button);
            Assert.Contains(">Save</a></div></div>", button);
        }

        [Fact]
        public void ControlGroup_V2_RendersControlGroupAndControlsClasses()
        {
            // Version 2 switches form groups to control-group and controls markup, with no column
            // classes.
            VersionSpecific.Version = 2;
            var html = TestHelper.Html(new Account { Name = "Ann" });

            var output = V2.ControlGroup(new FormBuilder<Account>(html, new Form(), false)).TextBoxFor(m => m.Name).ToHtmlString();

            Assert.Contains("control-group\"><label class=\"control-label\" for=\"Name\">Full name<span class=\"required\">*</span></label><div class=\"controls\"><input", output);
            Assert.Contains("value=\"Ann\"", output);
        }
    }
}
