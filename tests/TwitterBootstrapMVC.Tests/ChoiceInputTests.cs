/*
 * Checks the markup of the choice controls: single check boxes and radios, drop-downs, list boxes,
 * check-box and radio lists, and file inputs. Each test builds a helper over a sample model,
 * renders a control and picks single tags out of the HTML with Tag. Post plants a value in
 * ModelState, as a form post would, to show that the posted value wins over the model. The tests
 * sit in the Version collection because Html() sets the global Bootstrap version to 3.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrap3;
using TwitterBootstrapMVC.BootstrapMethods;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using Xunit;

namespace TwitterBootstrapMVC.Tests
{
    /// <summary>
    /// Tests in one xUnit collection run one after another rather than in parallel, so no two of
    /// them race on the static VersionSpecific.Version.
    /// </summary>
    [Collection("Version")]
    public class ChoiceInputTests
    {
        /// <summary>
        /// Red and Blue display their Description text, while Green has none and shows its member
        /// name; the option values are the member names.
        /// </summary>
        public enum Shade
        {
            [Description("Scarlet")] Red,
            [Description("Azure")] Blue,
            Green
        }

        public class Option
        {
            public int Id { get; set; }
            public string Name { get; set; }
        }

        public class ChoiceModel
        {
            public bool Agree { get; set; }
            public string Size { get; set; }
            public bool Active { get; set; }
            public string Fruit { get; set; }
            public string[] Tags { get; set; }
            public Shade Shade { get; set; }
            public List<int> OptionIds { get; set; }
            public List<Option> Options { get; set; }
            public HttpPostedFileBase Upload { get; set; }
        }

        private static List<Option> Options()
        {
            return new List<Option> { new Option { Id = 1, Name = "One" }, new Option { Id = 2, Name = "Two" }, new Option { Id = 3, Name = "Three" } };
        }

        private static SelectListItem[] Items(params string[] texts)
        {
            // Each value is the lower-cased first letter: Items("Apple", "Pear") gives values a
            // and p. Texts must be non-empty, since Substring(0, 1) throws on an empty one.
            return texts.Select(t => new SelectListItem { Value = t.Substring(0, 1).ToLower(), Text = t }).ToArray();
        }

        private static HtmlHelper<ChoiceModel> Html()
        {
            // Set before the helper is built, since the control models read the version in their
            // constructors to choose the validation style.
            VersionSpecific.Version = 3;
            // These are the values the tests expect to see checked or selected: Agree and Active
            // true, Size M, Tags a and c, Shade Blue; OptionIds stays null.
            return TestHelper.Html(new ChoiceModel { Agree = true, Size = "M", Active = true, Tags = new[] { "a", "c" }, Shade = Shade.Blue, Options = Options() });
        }

        private static void Post(HtmlHelper html, string field, params string[] values)
        {
            // Posting "1" and "3" stores the raw array with the attempted value "1,3"; the tests
            // below expect the controls to prefer this over the model.
            html.ViewData.ModelState.SetModelValue(field, new ValueProviderResult(values, string.Join(",", values), CultureInfo.InvariantCulture));
        }

        // The start tag of the (non-hidden) input or option carrying the value.
        private static string Tag(string html, string value)
        {
            // Single throws unless exactly one tag matches, so each call also asserts that the
            // value is unique. Hidden inputs are skipped, so a hidden companion field with the
            // same value does not count.
            return Regex.Matches(html, "<(input|option)[^>]*>").Cast<Match>().Select(m => m.Value)
                .Single(t => t.Contains("value=\"" + value + "\"") && !t.Contains("type=\"hidden\""));
        }

        // Job 4

        [Fact]
        public void CheckBoxFor_IsCheckedFromTheModelUnlessThePostedValueSaysOtherwise()
        {
            var html = Html();
            // Agree is true in the model, so the visible check box with value true starts checked.
            var box = new BootstrapBase<ChoiceModel>(html).CheckBoxFor(m => m.Agree).ToHtmlString();
            Assert.Contains("type=\"checkbox\"", Tag(box, "true"));
            Assert.Contains("name=\"Agree\"", Tag(box, "true"));
            Assert.Contains("checked=\"checked\"", Tag(box, "true"));

            // A posted false overrides the model's true and clears the check.
            Post(html, "Agree", "false");
            Assert.DoesNotContain("checked", Tag(new BootstrapBase<ChoiceModel>(html).CheckBoxFor(m => m.Agree).ToHtmlString(), "true"));
        }

        [Fact]
        public void RadioButtonFor_IsCheckedWhenItsValueIsTheModelOrThePostedValue()
        {
            var html = Html();
            var bs = new BootstrapBase<ChoiceModel>(html);
            Assert.Contains("checked=\"checked\"", Tag(bs.RadioButtonFor(m => m.Size, "M").ToHtmlString(), "M"));
            Assert.DoesNotContain("checked", Tag(bs.RadioButtonFor(m => m.Size, "S").ToHtmlString(), "S"));

            // Posting S moves the check from the model's M to S.
            Post(html, "Size", "S");
            Assert.Contains("checked=\"checked\"", Tag(bs.RadioButtonFor(m => m.Size, "S").ToHtmlString(), "S"));
            Assert.DoesNotContain("checked", Tag(bs.RadioButtonFor(m => m.Size, "M").ToHtmlString(), "M"));
        }

        [Fact]
        public void RadioButtonTrueFalseFor_RendersAYesNoPairCheckedFromTheModelOrThePostedValue()
        {
            var html = Html();
            // ToString, as string concatenation in a view uses it, gives the same markup.
            var pair = new BootstrapBase<ChoiceModel>(html).RadioButtonTrueFalseFor(m => m.Active).ToString();
            Assert.Contains("container-radio-true-false", pair);
            Assert.Contains("Yes", pair);
            Assert.Contains("No", pair);
            // The true input's id is the field name plus _t.
            Assert.Contains("id=\"Active_t\"", Tag(pair, "true"));
            Assert.Contains("checked=\"checked\"", Tag(pair, "true"));
            Assert.DoesNotContain("checked", Tag(pair, "false"));

            Post(html, "Active", "false");
            pair = new BootstrapBase<ChoiceModel>(html).RadioButtonTrueFalseFor(m => m.Active).ToString();
            Assert.Contains("checked=\"checked\"", Tag(pair, "false"));
            Assert.DoesNotContain("checked", Tag(pair, "true"));
        }

        // Job 5

        [Fact]
        public void DropDownListFor_RendersItemsOptionLabelAndSelectedValue()
        {
            // OptionLabel adds an empty-valued first option, and SelectedValue("p") marks Pear
            // even though the model's Fruit is null.
            var select = new BootstrapBase<ChoiceModel>(Html()).DropDownListFor(m => m.Fruit, Items("Apple", "Pear"))
                .OptionLabel("Pick one").SelectedValue("p").ToHtmlString();
            Assert.Contains("<select", select);
            Assert.Contains("name=\"Fruit\"", select);
            Assert.Contains("<option value=\"\">Pick one</option>", select);
            Assert.Contains(">Apple</option>", select);
            Assert.Contains("selected", Tag(select, "p"));
            Assert.DoesNotContain("selected", Tag(select, "a"));
        }

        [Fact]
        public void DropDownListFromEnumFor_ListsTheDescriptionsAndSelectsTheModelValue()
        {
            var select = new BootstrapBase<ChoiceModel>(Html()).DropDownListFromEnumFor(m => m.Shade).ToHtmlString();
            Assert.Contains("name=\"Shade\"", select);
            Assert.Contains(">Scarlet</option>", select);
            Assert.Contains(">Green</option>", select);
            Assert.Contains("value=\"Blue\">Azure</option>", select);
            // Selected because the model's Shade is Blue.
            Assert.Contains("selected", Tag(select, "Blue"));
            Assert.DoesNotContain("selected", Tag(select, "Red"));
        }

        [Fact]
        public void DropDownListFromEnumFor_InAFormGroup_ExcludesMembersAndSortsByText()
        {
            // Wrapped in a form group through BootstrapControlGroupBase, which the form-group
            // class check confirms.
            var group = new BootstrapControlGroupBase<ChoiceModel>(Html()).DropDownListFromEnumFor(m => m.Shade)
                .ExcludeMembers(Shade.Green).SortByName().ToHtmlString();
            Assert.Contains("form-group", group);
            Assert.DoesNotContain(">Green</option>", group);
            // Azure before Scarlet, though Red is declared first.
            Assert.InRange(group.IndexOf(">Azure</option>"), 0, group.IndexOf(">Scarlet</option>"));
        }

        [Fact]
        public void ListBoxFor_SelectsEveryModelValueOrThePostedOnes()
        {
            var html = Html();
            // Tags a and c from the model mark Ant and Cat, in a list box that allows several
            // selections.
            var list = new BootstrapBase<ChoiceModel>(html).ListBoxFor(m => m.Tags, Items("Ant", "Bee", "Cat")).ToHtmlString();
            Assert.Contains("multiple=\"multiple\"", list);
            Assert.Contains("selected", Tag(list, "a"));
            Assert.Contains("selected", Tag(list, "c"));
            Assert.DoesNotContain("selected", Tag(list, "b"));

            // The posted b replaces the model's values entirely, so Ant loses its selection.
            Post(html, "Tags", "b");
            list = new BootstrapBase<ChoiceModel>(html).ListBoxFor(m => m.Tags, Items("Ant", "Bee", "Cat")).ToHtmlString();
            Assert.Contains("selected", Tag(list, "b"));
            Assert.DoesNotContain("selected", Tag(list, "a"));
        }

        // Job 6

        [Fact]
        public void CheckBoxesFor_RendersACheckBoxPerSourceItemWithItsAttributesAndDependencies()
        {
            // SelectedValues checks item 2 by a predicate, and per-item attributes come from the
            // item, with data_name written as data-name. The asserts show the visible dependency
            // landing on the container and the disabled dependency on each input.
            var list = new BootstrapBase<ChoiceModel>(Html())
                .CheckBoxesFor(m => m.OptionIds, m => m.Options, x => x.Id, x => x.Name)
                .SelectedValues(x => x.Id == 2)
                .InputHtmlAttributes(x => new { data_name = x.Name })
                .DisabledDependsOn(m => m.Agree, "true")
                .VisibleDependsOn(m => m.Agree, "true")
                .ToHtmlString();
            Assert.Contains("input-list-container", list);
            Assert.Contains("data-visible-depends-on=\"Agree\"", list);
            Assert.Contains("<div class='checkbox'>", list);
            Assert.Contains("One", list);
            Assert.Contains("Three", list);
            var two = Tag(list, "2");
            Assert.Contains("type=\"checkbox\"", two);
            Assert.Contains("name=\"OptionIds\"", two);
            Assert.Contains("checked=\"checked\"", two);
            Assert.Contains("data-name=\"Two\"", two);
            Assert.Contains("data-disabled-depends-on=\"Agree\"", two);
            Assert.DoesNotContain("checked", Tag(list, "1"));
        }

        [Fact]
        public void RadioButtonsFromEnumFor_RendersEachMemberInlineAndChecksTheModelValue()
        {
            // DisplayInlineBlock adds checkbox-inline to each radio wrapper; Blue is checked from
            // the model.
            var list = new BootstrapBase<ChoiceModel>(Html()).RadioButtonsFromEnumFor(m => m.Shade).DisplayInlineBlock().ToHtmlString();
            Assert.Contains("<div class='radio checkbox-inline'>", list);
            Assert.Contains("Scarlet", list);
            Assert.Contains("Azure", list);
            Assert.Contains("type=\"radio\"", Tag(list, "Blue"));
            Assert.Contains("checked=\"checked\"", Tag(list, "Blue"));
            Assert.DoesNotContain("checked", Tag(list, "Red"));
            Assert.DoesNotContain("checked", Tag(list, "Green"));
        }

        [Fact]
        public void CheckBoxesFromEnumFor_AppliesExclusionsPerMemberAttributesAndTheDisabledDependency()
        {
            // Per-member attributes receive the enum value, so Red gets the title "pick Red". Here
            // the disabled dependency shows up as data-disabled-key and data-disabled-value,
            // unlike the data-disabled-depends-on of the source-list version.
            var list = new BootstrapBase<ChoiceModel>(Html()).CheckBoxesFromEnumFor(m => m.Shade)
                .ExcludeMembers(Shade.Green)
                .InputHtmlAttributes<Shade>(s => new { title = "pick " + s })
                .DisabledDependsOn(m => m.Agree, "true")
                .ToHtmlString();
            Assert.DoesNotContain("value=\"Green\"", list);
            var red = Tag(list, "Red");
            Assert.Contains("type=\"checkbox\"", red);
            Assert.Contains("title=\"pick Red\"", red);
            Assert.Contains("data-disabled-key=\"Agree\"", red);
            Assert.Contains("data-disabled-value=\"true\"", red);
            Assert.Contains("checked=\"checked\"", Tag(list, "Blue"));
        }

        [Fact]
        public void InputLists_DisplayInColumns_WrapEachItemInAColumnUnlessTheConditionIsFalse()
        {
            var bs = new BootstrapBase<ChoiceModel>(Html());
            // Two columns of 150 pixels cap the list at 2 × 150 = 300 pixels, and each of the
            // three options gets its own column wrapper, so there are three matches.
            var list = bs.RadioButtonsFor(m => m.Size, m => m.Options, x => x.Id, x => x.Name).DisplayInColumns(2, 150).ToHtmlString();
            Assert.Contains("max-width:300px", list);
            Assert.Contains("width:150px", list);
            Assert.Equal(3, Regex.Matches(list, "input-list-column").Count);

            // The third argument is the display condition; false drops the column wrappers even
            // though a count and width are given.
            var plain = bs.CheckBoxesFromEnumFor(m => m.Shade).DisplayInColumns(3, 100, false).ToHtmlString();
            Assert.DoesNotContain("input-list-column", plain);
        }

        [Fact]
        public void InputList_AsButtonGroup_StylesTheLabelsAsButtonsInABtnGroup()
        {
            // With AsButtonGroup the labels are styled as primary buttons inside a btn-group
            // toggled by Bootstrap's buttons plugin, and the usual checkbox wrapper divs are gone.
            var list = new BootstrapBase<ChoiceModel>(Html())
                .CheckBoxesFor(m => m.OptionIds, m => m.Options, x => x.Id, x => x.Name)
                .SelectedValues(x => x.Id == 1)
                .AsButtonGroup(ButtonStyle.Primary)
                .ToHtmlString();
            Assert.Contains("btn-group", list);
            Assert.Contains("data-toggle=\"buttons\"", list);
            Assert.Contains("btn-primary", list);
            // One of the three options is selected, and the bmvc-btn-toggle marker is expected
            // exactly once.
            Assert.Equal(1, Regex.Matches(list, "bmvc-btn-toggle").Count);
            Assert.DoesNotContain("class='checkbox", list);
        }

        [Fact]
        public void CheckBoxesFor_FromASourceList_ChecksThePostedValuesAndRendersWithoutAModel()
        {
            var html = Html();
            // Only ModelState holds the values here, since the model's OptionIds is null.
            Post(html, "OptionIds", "1", "3");
            var list = new BootstrapBase<ChoiceModel>(html).CheckBoxesFor(m => m.OptionIds, Options(), x => x.Id, x => x.Name).ToHtmlString();
            Assert.Contains("checked=\"checked\"", Tag(list, "1"));
            Assert.Contains("checked=\"checked\"", Tag(list, "3"));
            Assert.DoesNotContain("checked", Tag(list, "2"));

            // A helper over a null model, as on a create page: the list still renders from the
            // given source, with nothing checked.
            var create = new BootstrapBase<ChoiceModel>(TestHelper.Html<ChoiceModel>(null)).CheckBoxesFor(m => m.OptionIds, Options(), x => x.Id, x => x.Name).ToHtmlString();
            Assert.DoesNotContain("checked", Tag(create, "2"));
        }

        // Job 7

        [Fact]
        public void FileFor_RendersAFileInputAcceptingTheGivenTypes()
        {
            // Accept joins the accept values of the given file types with a comma and a space: CSV
            // gives .csv and Excel2010 the spreadsheet MIME type.
            var file = new BootstrapBase<ChoiceModel>(Html()).FileFor(m => m.Upload).Accept(FileType.CSV, FileType.Excel2010).ToHtmlString();
            // The type attribute is written as File, capitalised, and the test matches it exactly.
            Assert.Contains("type=\"File\"", file);
            Assert.Contains("name=\"Upload\"", file);
            Assert.Contains("accept=\".csv, application/vnd.openxmlformats-officedocument.spreadsheetml.sheet\"", file);
        }
    }
}
