/*
 * Adds fluent setters to the Bootstrap 3 builder and control types. Nearly every method writes an
 * option onto the object passed in and returns that same object, so calls chain in a view, for
 * example textBox.Size(...).HelpText(...). The option goes into the object's _model, its
 * _controlGroupModel, an underscore field, or its CSS classes. Two setters instead write into the
 * controller's ViewData, and FormGroup and BeginDropDown build new objects. Where two setters
 * write the same field, their order in a chain decides which value is kept.
 */
using System;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC;
using TwitterBootstrapMVC.BootstrapMethods;
using TwitterBootstrapMVC.Controls;
using TwitterBootstrapMVC.Infrastructure;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrap3
{
	/// <summary>
	/// Holds only static extension methods and keeps no state of its own, so every effect lands on
	/// the object passed in or in the controller's ViewData.
	/// </summary>
	public static class V3Extensions
	{
		#region Form

		/// <summary>
		/// Builds a new form group that takes on the enclosing form's layout. It copies the form
		/// type and the label and input widths for the xs, sm, md and lg breakpoints from the
		/// builder. These values are read when this method is called.
		/// </summary>
		public static BootstrapControlGroupBase<TModel> FormGroup<TModel>(
			this FormBuilder<TModel> builder)
		{
			// The builder may carry either an HtmlHelper or an AjaxHelper. A null HtmlHelper is
			// taken to mean the form was opened through the Ajax helper, and the group is then
			// built on that helper instead.
			HtmlHelper<TModel> htmlHelper = builder.GetHtmlHelper();
			// Casting the form type to dynamic moves constructor overload resolution to run time,
			// so the overload used depends on the actual type GetFormType returns. Both branches
			// pass the eight widths in the same order: four label widths, then four input widths,
			// each running from the smallest to the largest breakpoint.
			return (htmlHelper == null)
				? new BootstrapControlGroupBase<TModel>(builder.GetAjaxHelper(), (dynamic)builder.GetFormType(), builder.GetLabelXs(), builder.GetLabelSm(), builder.GetLabelMd(), builder.GetLabelLg(), builder.GetInputXs(), builder.GetInputSm(), builder.GetInputMd(), builder.GetInputLg())
				: new BootstrapControlGroupBase<TModel>(htmlHelper, (dynamic)builder.GetFormType(), builder.GetLabelXs(), builder.GetLabelSm(), builder.GetLabelMd(), builder.GetLabelLg(), builder.GetInputXs(), builder.GetInputSm(), builder.GetInputMd(), builder.GetInputLg());
		}

		#endregion Form

		#region Control-level

		#region TextBox, PasswordBox, DropDownList, ListBox

		/// <summary>
		/// Stores the size on the text box's model and returns the same text box. Nothing is
		/// rendered here, and a second Size call on the same control replaces the first.
		/// </summary>
		public static BootstrapTextBox<TModel> Size<TModel>(this BootstrapTextBox<TModel> textBox, InputSize inputSize)
		{
			textBox._model.size = inputSize;
			return textBox;
		}

		/// <summary>
		/// Password boxes keep their size on their own model in the same way as text boxes.
		/// </summary>
		public static BootstrapPassword<TModel> Size<TModel>(this BootstrapPassword<TModel> textBox, InputSize inputSize)
		{
			textBox._model.size = inputSize;
			return textBox;
		}

		/// <summary>
		/// The control-group text box sets size on its _model, not on the _controlGroupModel that
		/// the width setters further down use.
		/// </summary>
		public static BootstrapControlGroupTextBox<TModel> Size<TModel>(this BootstrapControlGroupTextBox<TModel> textBox, InputSize inputSize)
		{
			textBox._model.size = inputSize;
			return textBox;
		}

		public static BootstrapControlGroupPassword<TModel> Size<TModel>(this BootstrapControlGroupPassword<TModel> textBox, InputSize inputSize)
		{
			textBox._model.size = inputSize;
			return textBox;
		}

		/// <summary>
		/// Drop-down lists take the same InputSize value as text inputs.
		/// </summary>
		public static BootstrapDropDownList<TModel> Size<TModel>(this BootstrapDropDownList<TModel> dropDownList, InputSize inputSize)
		{
			dropDownList._model.size = inputSize;
			return dropDownList;
		}

		public static BootstrapControlGroupDropDownList<TModel> Size<TModel>(this BootstrapControlGroupDropDownList<TModel> dropDownList, InputSize inputSize)
		{
			dropDownList._model.size = inputSize;
			return dropDownList;
		}

		public static BootstrapListBox<TModel> Size<TModel>(this BootstrapListBox<TModel> listBox, InputSize inputSize)
		{
			listBox._model.size = inputSize;
			return listBox;
		}

		/// <summary>
		/// Last of the eight Size overloads. They differ only in the receiving type, so each
		/// returns its own type and chaining keeps access to that type's other setters.
		/// </summary>
		public static BootstrapControlGroupListBox<TModel> Size<TModel>(this BootstrapControlGroupListBox<TModel> listBox, InputSize inputSize)
		{
			listBox._model.size = inputSize;
			return listBox;
		}

		#endregion TextBox, PasswordBox, DropDownList, ListBox

		#region Button, ActionLink, Alert

		/// <summary>
		/// Writes the style into the current controller's ViewData under a fixed key rather than
		/// onto a control, so a second call replaces the value. The key text is the only link to
		/// whatever reads this entry.
		/// </summary>
		public static void ButtonStyle<TModel>(this BootstrapGlobals<TModel> globals, ButtonStyle buttonStyle)
		{
			globals.html.ViewContext.Controller.ViewData["BMVC.Globals.ButtonStyle"] = buttonStyle;
		}

		/// <summary>
		/// Works the same way as ButtonStyle but uses its own key. It returns void, so it is used
		/// as a standalone statement and cannot sit in a chain.
		/// </summary>
		public static void InputSize<TModel>(this BootstrapGlobals<TModel> globals, InputSize inputSize)
		{
			globals.html.ViewContext.Controller.ViewData["BMVC.Globals.InputSize"] = inputSize;
		}

		/// <summary>
		/// Sets the style on the button's model, and a later Style call on the same button replaces
		/// it.
		/// </summary>
		public static BootstrapButton<TModel> Style<TModel>(this BootstrapButton<TModel> button, ButtonStyle style)
		{
			button._model.style = style;
			return button;
		}

		/// <summary>
		/// The action-link button is not generic, so this overload has no TModel parameter, but it
		/// sets the style field the same way.
		/// </summary>
		public static BootstrapActionLinkButton Style(this BootstrapActionLinkButton actionLink, ButtonStyle style)
		{
			actionLink._model.style = style;
			return actionLink;
		}

		/// <summary>
		/// Swaps the alert's colour class by removing alert-danger and then adding the class for
		/// the chosen colour. For an alert that has alert-danger, Style(AlertColor.Info) leaves
		/// alert-info in its place. Only alert-danger is removed, so an alert-success or
		/// alert-warning class added earlier stays next to the new one.
		/// </summary>
		public static BootstrapAlert Style(this BootstrapAlert alert, AlertColor style)
		{
			// RemoveCssClass's result is assigned back to the field. The AddOrMergeCssClass calls
			// below are made without reassignment, so they depend on changing the stored
			// collection directly.
			alert._htmlAttributes = alert._htmlAttributes.RemoveCssClass("class", "alert-danger");

			// An AlertColor value outside these four cases adds no class, so the alert ends up
			// with no colour class unless it already had one other than alert-danger.
			switch (style)
			{
				case AlertColor.Info:
					alert._htmlAttributes.AddOrMergeCssClass("class", "alert-info");
					break;
				case AlertColor.Danger:
					alert._htmlAttributes.AddOrMergeCssClass("class", "alert-danger");
					break;
				case AlertColor.Success:
					alert._htmlAttributes.AddOrMergeCssClass("class", "alert-success");
					break;
				case AlertColor.Warning:
					alert._htmlAttributes.AddOrMergeCssClass("class", "alert-warning");
					break;
			}

			return alert;
		}

		/// <summary>
		/// Uses the same colour-to-class mapping as the BootstrapAlert overload, but goes through
		/// the Alert's own RemoveClass and SetClass methods instead of an attribute dictionary. The
		/// case order differs, but each colour maps to the same class name.
		/// </summary>
		public static Alert Style(this Alert alert, AlertColor style)
		{
			alert.RemoveClass("alert-danger");

			switch (style)
			{
				case AlertColor.Info:
					alert.SetClass("alert-info");
					break;
				case AlertColor.Danger:
					alert.SetClass("alert-danger");
					break;
				case AlertColor.Warning:
					alert.SetClass("alert-warning");
					break;
				case AlertColor.Success:
					alert.SetClass("alert-success");
					break;
			}

			return alert;
		}

		#endregion Button, ActionLink, Alert

		#region Form

		/// <summary>
		/// Sets the layout type directly. Each LabelWidth setter also writes this field, so a Type
		/// call placed after them replaces their Horizontal value, and a Type call placed before
		/// them is replaced by them.
		/// </summary>
		public static Form Type(this Form form, FormType type)
		{
			form._formType = type;
			return form;
		}

		/// <summary>
		/// Stores the extra-small label width and switches the form to Horizontal, so
		/// form.LabelWidthXs(3) alone produces a horizontal form with that label width.
		/// </summary>
		public static Form LabelWidthXs(this Form form, int labelWidth)
		{
			form._labelWidthXs = labelWidth;
			form._formType = FormType.Horizontal;

			return form;
		}

		/// <summary>
		/// Small-screen counterpart of LabelWidthXs, and it also forces Horizontal.
		/// </summary>
		public static Form LabelWidthSm(this Form form, int labelWidth)
		{
			form._labelWidthSm = labelWidth;
			form._formType = FormType.Horizontal;

			return form;
		}

		public static Form LabelWidthMd(this Form form, int labelWidth)
		{
			form._labelWidthMd = labelWidth;
			form._formType = FormType.Horizontal;

			return form;
		}

		/// <summary>
		/// Like the other three label setters, this forces Horizontal whatever an earlier Type call
		/// chose.
		/// </summary>
		public static Form LabelWidthLg(this Form form, int labelWidth)
		{
			form._labelWidthLg = labelWidth;
			form._formType = FormType.Horizontal;

			return form;
		}

		/// <summary>
		/// Unlike the label setters, the input-width setters leave _formType alone. On a form that
		/// is not horizontal, the width is stored but the layout type does not change.
		/// </summary>
		public static Form InputWidthXs(this Form form, int inputWidth)
		{
			form._inputWidthXs = inputWidth;

			return form;
		}

		public static Form InputWidthSm(this Form form, int inputWidth)
		{
			form._inputWidthSm = inputWidth;

			return form;
		}

		public static Form InputWidthMd(this Form form, int inputWidth)
		{
			form._inputWidthMd = inputWidth;

			return form;
		}

		/// <summary>
		/// Last of the four input-width setters, each of which writes only its own breakpoint
		/// field.
		/// </summary>
		public static Form InputWidthLg(this Form form, int inputWidth)
		{
			form._inputWidthLg = inputWidth;

			return form;
		}
		#endregion Form

		#region BootstrapHelpText

		/// <summary>
		/// Reads the help text from the bound property's model metadata through BootstrapHelper.
		/// Every HelpText overload builds a new BootstrapHelpText with Block style, replacing any
		/// help text set earlier on the same control.
		/// </summary>
		public static BootstrapTextBox<TModel> HelpText<TModel>(this BootstrapTextBox<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		/// <summary>
		/// Uses the given string as the help text, and null or empty strings are passed through
		/// unchanged.
		/// </summary>
		public static BootstrapTextBox<TModel> HelpText<TModel>(this BootstrapTextBox<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		/// <summary>
		/// Turns the markup into its string form with ToHtmlString before storing it, so the help
		/// text object gets a plain string. A null html argument throws here, because ToHtmlString
		/// is called on it.
		/// </summary>
		public static BootstrapTextBox<TModel> HelpText<TModel>(this BootstrapTextBox<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapPassword<TModel> HelpText<TModel>(this BootstrapPassword<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapPassword<TModel> HelpText<TModel>(this BootstrapPassword<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapPassword<TModel> HelpText<TModel>(this BootstrapPassword<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		/// <summary>
		/// Check boxes accept help text in the same three ways, and the metadata lookup uses the
		/// check box's own model metadata.
		/// </summary>
		public static BootstrapCheckBox<TModel> HelpText<TModel>(this BootstrapCheckBox<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapCheckBox<TModel> HelpText<TModel>(this BootstrapCheckBox<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapCheckBox<TModel> HelpText<TModel>(this BootstrapCheckBox<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapRadioButton<TModel> HelpText<TModel>(this BootstrapRadioButton<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapRadioButton<TModel> HelpText<TModel>(this BootstrapRadioButton<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapRadioButton<TModel> HelpText<TModel>(this BootstrapRadioButton<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapDropDownList<TModel> HelpText<TModel>(this BootstrapDropDownList<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapDropDownList<TModel> HelpText<TModel>(this BootstrapDropDownList<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapDropDownList<TModel> HelpText<TModel>(this BootstrapDropDownList<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		/// <summary>
		/// File inputs follow the same three-overload pattern.
		/// </summary>
		public static BootstrapFile<TModel> HelpText<TModel>(this BootstrapFile<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapFile<TModel> HelpText<TModel>(this BootstrapFile<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapFile<TModel> HelpText<TModel>(this BootstrapFile<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapListBox<TModel> HelpText<TModel>(this BootstrapListBox<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapListBox<TModel> HelpText<TModel>(this BootstrapListBox<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapListBox<TModel> HelpText<TModel>(this BootstrapListBox<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapTextArea<TModel> HelpText<TModel>(this BootstrapTextArea<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapTextArea<TModel> HelpText<TModel>(this BootstrapTextArea<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapTextArea<TModel> HelpText<TModel>(this BootstrapTextArea<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		/// <summary>
		/// The true/false radio control keeps one help text on its single model.
		/// </summary>
		public static BootstrapRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapRadioButtonTrueFalse<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapRadioButtonTrueFalse<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapRadioButtonTrueFalse<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapDropDownListFromEnum<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapDropDownListFromEnum<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapDropDownListFromEnum<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		/// <summary>
		/// From here on the overloads target control-group types. They write to the group's _model,
		/// which is separate from the _controlGroupModel used by the width setters.
		/// </summary>
		public static BootstrapControlGroupTextBox<TModel> HelpText<TModel>(this BootstrapControlGroupTextBox<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupTextBox<TModel> HelpText<TModel>(this BootstrapControlGroupTextBox<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupTextBox<TModel> HelpText<TModel>(this BootstrapControlGroupTextBox<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupPassword<TModel> HelpText<TModel>(this BootstrapControlGroupPassword<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupPassword<TModel> HelpText<TModel>(this BootstrapControlGroupPassword<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupPassword<TModel> HelpText<TModel>(this BootstrapControlGroupPassword<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupCheckBox<TModel> HelpText<TModel>(this BootstrapControlGroupCheckBox<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupCheckBox<TModel> HelpText<TModel>(this BootstrapControlGroupCheckBox<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupCheckBox<TModel> HelpText<TModel>(this BootstrapControlGroupCheckBox<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupRadioButton<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButton<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupRadioButton<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButton<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupRadioButton<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButton<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupDropDownList<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownList<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupDropDownList<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownList<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupDropDownList<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownList<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupFile<TModel> HelpText<TModel>(this BootstrapControlGroupFile<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupFile<TModel> HelpText<TModel>(this BootstrapControlGroupFile<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupFile<TModel> HelpText<TModel>(this BootstrapControlGroupFile<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupListBox<TModel> HelpText<TModel>(this BootstrapControlGroupListBox<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupListBox<TModel> HelpText<TModel>(this BootstrapControlGroupListBox<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupListBox<TModel> HelpText<TModel>(this BootstrapControlGroupListBox<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupTextArea<TModel> HelpText<TModel>(this BootstrapControlGroupTextArea<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupTextArea<TModel> HelpText<TModel>(this BootstrapControlGroupTextArea<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupTextArea<TModel> HelpText<TModel>(this BootstrapControlGroupTextArea<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupRadioButtonTrueFalse<TModel> HelpText<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		/// <summary>
		/// The display-text group accepts help text in the same three ways as the input groups.
		/// </summary>
		public static BootstrapControlGroupDisplayText<TModel> HelpText<TModel>(this BootstrapControlGroupDisplayText<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupDisplayText<TModel> HelpText<TModel>(this BootstrapControlGroupDisplayText<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupDisplayText<TModel> HelpText<TModel>(this BootstrapControlGroupDisplayText<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupText<TModel> HelpText<TModel>(this BootstrapControlGroupText<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupText<TModel> HelpText<TModel>(this BootstrapControlGroupText<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupText<TModel> HelpText<TModel>(this BootstrapControlGroupText<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}

		/// <summary>
		/// Last set of HelpText overloads. Each control type needs its own three overloads so that
		/// the returned type matches the receiver.
		/// </summary>
		public static BootstrapControlGroupDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownListFromEnum<TModel> input)
		{
			input._model.helpText = new BootstrapHelpText(BootstrapHelper.GetHelpTextFromMetadata(input._model.metadata), HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownListFromEnum<TModel> input, string text)
		{
			input._model.helpText = new BootstrapHelpText(text, HelpTextStyle.Block);

			return input;
		}

		public static BootstrapControlGroupDropDownListFromEnum<TModel> HelpText<TModel>(this BootstrapControlGroupDropDownListFromEnum<TModel> input, IHtmlString html)
		{
			input._model.helpText = new BootstrapHelpText(html.ToHtmlString(), HelpTextStyle.Block);

			return input;
		}
		#endregion BootstrapHelpText

		#endregion Control-level

		#region Container-level

		#region DropDown

		/// <summary>
		/// Stores the style in the drop-down's _buttonStyle field, and a later Style call replaces
		/// it.
		/// </summary>
		public static DropDown Style(this DropDown dropDown, ButtonStyle style)
		{
			dropDown._buttonStyle = style;
			return dropDown;
		}

		#endregion DropDown

		#region ButtonGroup

		/// <summary>
		/// Only sets a flag. This method always writes true, so nothing here clears the flag once
		/// it is set.
		/// </summary>
		public static ButtonGroup Justified(this ButtonGroup buttonGroup)
		{
			buttonGroup._justified = true;
			return buttonGroup;
		}

		#endregion ButtonGroup

		#region Nav

		/// <summary>
		/// Maps the nav type to a class name through BootstrapHelper and ensures that class is on
		/// the nav. Justified also adds a class, so the two calls can be combined.
		/// </summary>
		public static Nav Style(this Nav nav, NavType type)
		{
			nav.EnsureClass(BootstrapHelper.GetClassForNavType(type));
			return nav;
		}

		public static Nav Justified(this Nav nav)
		{
			nav.EnsureClass("nav-justified");
			return nav;
		}

		#endregion Nav

		#region Tabs

		/// <summary>
		/// Tabs pass the class through SetTabsClass instead of EnsureClass, unlike Nav.Style.
		/// Justification is also kept as a flag here rather than added as a class.
		/// </summary>
		public static Tabs Style(this Tabs tabs, NavType type)
		{
			tabs.SetTabsClass(BootstrapHelper.GetClassForNavType(type));
			return tabs;
		}

		public static Tabs Justified(this Tabs tabs)
		{
			tabs._justified = true;
			return tabs;
		}

		/// <summary>
		/// Starts a drop-down inside a tab strip, wrapped in an li element with the dropdown class,
		/// using the tabs builder's HtmlHelper. ToDictionary turns the anonymous attribute object
		/// into a dictionary before it is passed on.
		/// </summary>
		public static DropDownBuilder<TModel> BeginDropDown<TModel>(this TabsBuilder<TModel> tabsBuilder, TwitterBootstrapMVC.DropDown dropDown)
		{
			return new DropDownBuilder<TModel>(tabsBuilder.GetHtmlHelper(), dropDown, "li", new { @class = "dropdown" }.ToDictionary(), true);
		}

		#endregion Tabs

		#region Carousel

		/// <summary>
		/// Stores the class string for the left toggle exactly as given, including null or empty
		/// values.
		/// </summary>
		public static Carousel PrevClass(this Carousel carousel, string toggleLeftButtonClass)
		{
			carousel._prev = toggleLeftButtonClass;
			return carousel;
		}

		/// <summary>
		/// Right-hand counterpart of PrevClass, stored in _next.
		/// </summary>
		public static Carousel NextClass(this Carousel carousel, string toggleRightButtonClass)
		{
			carousel._next = toggleRightButtonClass;

			return carousel;
		}

		#endregion Carousel

		#endregion Container-level

		#region Grid widths

		#region BootstrapControlGroupLabeled

		/// <summary>
		/// Passes the extra-small width through to the WidthXs call on the labeled group, then
		/// returns the same group so the call chains like the other width setters.
		/// </summary>
		public static BootstrapControlGroupLabeled<TModel> WidthXs<TModel>(this BootstrapControlGroupLabeled<TModel> input, int width)
		{
			input.WidthXs(width);

			return input;
		}

		public static BootstrapControlGroupLabeled<TModel> WidthSm<TModel>(this BootstrapControlGroupLabeled<TModel> input, int width)
		{
			input.WidthSm(width);

			return input;
		}

		public static BootstrapControlGroupLabeled<TModel> WidthMd<TModel>(this BootstrapControlGroupLabeled<TModel> input, int width)
		{
			input.WidthMd(width);

			return input;
		}

		public static BootstrapControlGroupLabeled<TModel> WidthLg<TModel>(this BootstrapControlGroupLabeled<TModel> input, int width)
		{
			input.WidthLg(width);

			return input;
		}
		#endregion BootstrapControlGroupLabeled

		#region V3

		/// <summary>
		/// Control-group width setters write inputXs, inputSm, inputMd or inputLg on
		/// _controlGroupModel. Each call replaces the width for its own breakpoint only, so
		/// WidthSm(6).WidthMd(4) keeps both values.
		/// </summary>
		public static BootstrapControlGroupTextBox<TModel> WidthXs<TModel>(this BootstrapControlGroupTextBox<TModel> input, int width)
		{
			input._controlGroupModel.inputXs = width;

			return input;
		}

		public static BootstrapControlGroupTextBox<TModel> WidthSm<TModel>(this BootstrapControlGroupTextBox<TModel> input, int width)
		{
			input._controlGroupModel.inputSm = width;

			return input;
		}

		public static BootstrapControlGroupTextBox<TModel> WidthMd<TModel>(this BootstrapControlGroupTextBox<TModel> input, int width)
		{
			input._controlGroupModel.inputMd = width;

			return input;
		}

		public static BootstrapControlGroupTextBox<TModel> WidthLg<TModel>(this BootstrapControlGroupTextBox<TModel> input, int width)
		{
			input._controlGroupModel.inputLg = width;

			return input;
		}

		/// <summary>
		/// Drop-down groups take the same four per-breakpoint input widths.
		/// </summary>
		public static BootstrapControlGroupDropDownList<TModel> WidthXs<TModel>(this BootstrapControlGroupDropDownList<TModel> input, int width)
		{
			input._controlGroupModel.inputXs = width;

			return input;
		}

		public static BootstrapControlGroupDropDownList<TModel> WidthSm<TModel>(this BootstrapControlGroupDropDownList<TModel> input, int width)
		{
			input._controlGroupModel.inputSm = width;

			return input;
		}

		public static BootstrapControlGroupDropDownList<TModel> WidthMd<TModel>(this BootstrapControlGroupDropDownList<TModel> input, int width)
		{
			input._controlGroupModel.inputMd = width;

			return input;
		}

		public static BootstrapControlGroupDropDownList<TModel> WidthLg<TModel>(this BootstrapControlGroupDropDownList<TModel> input, int width)
		{
			input._controlGroupModel.inputLg = width;

			return input;
		}

		public static BootstrapControlGroupFile<TModel> WidthXs<TModel>(this BootstrapControlGroupFile<TModel> input, int width)
		{
			input._controlGroupModel.inputXs = width;

			return input;
		}

		public static BootstrapControlGroupFile<TModel> WidthSm<TModel>(this BootstrapControlGroupFile<TModel> input, int width)
		{
			input._controlGroupModel.inputSm = width;

			return input;
		}

		public static BootstrapControlGroupFile<TModel> WidthMd<TModel>(this BootstrapControlGroupFile<TModel> input, int width)
		{
			input._controlGroupModel.inputMd = width;

			return input;
		}

		public static BootstrapControlGroupFile<TModel> WidthLg<TModel>(this BootstrapControlGroupFile<TModel> input, int width)
		{
			input._controlGroupModel.inputLg = width;

			return input;
		}

		public static BootstrapControlGroupListBox<TModel> WidthXs<TModel>(this BootstrapControlGroupListBox<TModel> input, int width)
		{
			input._controlGroupModel.inputXs = width;

			return input;
		}

		public static BootstrapControlGroupListBox<TModel> WidthSm<TModel>(this BootstrapControlGroupListBox<TModel> input, int width)
		{
			input._controlGroupModel.inputSm = width;

			return input;
		}

		public static BootstrapControlGroupListBox<TModel> WidthMd<TModel>(this BootstrapControlGroupListBox<TModel> input, int width)
		{
			input._controlGroupModel.inputMd = width;

			return input;
		}

		public static BootstrapControlGroupListBox<TModel> WidthLg<TModel>(this BootstrapControlGroupListBox<TModel> input, int width)
		{
			input._controlGroupModel.inputLg = width;

			return input;
		}

		/// <summary>
		/// Password groups write the same _controlGroupModel fields as text box groups.
		/// </summary>
		public static BootstrapControlGroupPassword<TModel> WidthXs<TModel>(this BootstrapControlGroupPassword<TModel> input, int width)
		{
			input._controlGroupModel.inputXs = width;

			return input;
		}

		public static BootstrapControlGroupPassword<TModel> WidthSm<TModel>(this BootstrapControlGroupPassword<TModel> input, int width)
		{
			input._controlGroupModel.inputSm = width;

			return input;
		}

		public static BootstrapControlGroupPassword<TModel> WidthMd<TModel>(this BootstrapControlGroupPassword<TModel> input, int width)
		{
			input._controlGroupModel.inputMd = width;

			return input;
		}

		public static BootstrapControlGroupPassword<TModel> WidthLg<TModel>(this BootstrapControlGroupPassword<TModel> input, int width)
		{
			input._controlGroupModel.inputLg = width;

			return input;
		}

		public static BootstrapControlGroupTextArea<TModel> WidthXs<TModel>(this BootstrapControlGroupTextArea<TModel> input, int width)
		{
			input._controlGroupModel.inputXs = width;

			return input;
		}

		public static BootstrapControlGroupTextArea<TModel> WidthSm<TModel>(this BootstrapControlGroupTextArea<TModel> input, int width)
		{
			input._controlGroupModel.inputSm = width;

			return input;
		}

		public static BootstrapControlGroupTextArea<TModel> WidthMd<TModel>(this BootstrapControlGroupTextArea<TModel> input, int width)
		{
			input._controlGroupModel.inputMd = width;

			return input;
		}

		public static BootstrapControlGroupTextArea<TModel> WidthLg<TModel>(this BootstrapControlGroupTextArea<TModel> input, int width)
		{
			input._controlGroupModel.inputLg = width;

			return input;
		}

		/// <summary>
		/// The true/false radio group takes the same four widths.
		/// </summary>
		public static BootstrapControlGroupRadioButtonTrueFalse<TModel> WidthXs<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> input, int width)
		{
			input._controlGroupModel.inputXs = width;

			return input;
		}

		public static BootstrapControlGroupRadioButtonTrueFalse<TModel> WidthSm<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> input, int width)
		{
			input._controlGroupModel.inputSm = width;

			return input;
		}

		public static BootstrapControlGroupRadioButtonTrueFalse<TModel> WidthMd<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> input, int width)
		{
			input._controlGroupModel.inputMd = width;

			return input;
		}

		public static BootstrapControlGroupRadioButtonTrueFalse<TModel> WidthLg<TModel>(this BootstrapControlGroupRadioButtonTrueFalse<TModel> input, int width)
		{
			input._controlGroupModel.inputLg = width;

			return input;
		}

		/// <summary>
		/// The input-list group carries three extra type parameters. They are passed through
		/// untouched so that the returned type matches the receiver and chaining keeps working.
		/// </summary>
		public static BootstrapControlGroupInputList<TModel, TSource, SValue, SText> WidthXs<TModel, TSource, SValue, SText>(this BootstrapControlGroupInputList<TModel, TSource, SValue, SText> input, int width)
		{
			input._controlGroupModel.inputXs = width;

			return input;
		}

		public static BootstrapControlGroupInputList<TModel, TSource, SValue, SText> WidthSm<TModel, TSource, SValue, SText>(this BootstrapControlGroupInputList<TModel, TSource, SValue, SText> input, int width)
		{
			input._controlGroupModel.inputSm = width;

			return input;
		}

		public static BootstrapControlGroupInputList<TModel, TSource, SValue, SText> WidthMd<TModel, TSource, SValue, SText>(this BootstrapControlGroupInputList<TModel, TSource, SValue, SText> input, int width)
		{
			input._controlGroupModel.inputMd = width;

			return input;
		}

		public static BootstrapControlGroupInputList<TModel, TSource, SValue, SText> WidthLg<TModel, TSource, SValue, SText>(this BootstrapControlGroupInputList<TModel, TSource, SValue, SText> input, int width)
		{
			input._controlGroupModel.inputLg = width;

			return input;
		}

		/// <summary>
		/// Custom groups take the same four width setters as the built-in groups.
		/// </summary>
		public static BootstrapControlGroupCustom<TModel> WidthXs<TModel>(this BootstrapControlGroupCustom<TModel> input, int width)
		{
			input._controlGroupModel.inputXs = width;

			return input;
		}

		public static BootstrapControlGroupCustom<TModel> WidthSm<TModel>(this BootstrapControlGroupCustom<TModel> input, int width)
		{
			input._controlGroupModel.inputSm = width;

			return input;
		}

		public static BootstrapControlGroupCustom<TModel> WidthMd<TModel>(this BootstrapControlGroupCustom<TModel> input, int width)
		{
			input._controlGroupModel.inputMd = width;

			return input;
		}

		public static BootstrapControlGroupCustom<TModel> WidthLg<TModel>(this BootstrapControlGroupCustom<TModel> input, int width)
		{
			input._controlGroupModel.inputLg = width;

			return input;
		}
		#endregion

		#region BootstrapInputListFromEnum

		#region AsButtonGroup


		/// <summary>
		/// Turns the enum-based input list into a button group. The flag and style go on the model,
		/// and the container gets the btn-group class and a data_toggle attribute set to buttons.
		/// The style defaults to ButtonStyle.Default when left out.
		/// </summary>
		public static BootstrapInputListFromEnum<TModel> AsButtonGroup<TModel>(this BootstrapInputListFromEnum<TModel> input, ButtonStyle style = TwitterBootstrap3.ButtonStyle.Default)
		{
			input._model.AsButtonGroup = true;
			input._model.AsButtonGroupStyle = style;

			input._model.containerHtmlAttributes.AddOrMergeCssClass("class", "btn-group");
			input._model.containerHtmlAttributes.MergeHtmlAttributes(new { data_toggle = "buttons" }.ToDictionary());

			return input;
		}

		/// <summary>
		/// The control-group variant writes the same flag, style and container attributes, but on
		/// the group's model.
		/// </summary>
		public static BootstrapControlGroupInputListFromEnum<TModel> AsButtonGroup<TModel>(this BootstrapControlGroupInputListFromEnum<TModel> input, ButtonStyle style = TwitterBootstrap3.ButtonStyle.Default)
		{
			input._model.AsButtonGroup = true;
			input._model.AsButtonGroupStyle = style;

			input._model.containerHtmlAttributes.AddOrMergeCssClass("class", "btn-group");
			input._model.containerHtmlAttributes.MergeHtmlAttributes(new { data_toggle = "buttons" }.ToDictionary());

			return input;
		}	

		#endregion AsButtonGroup

		#endregion BootstrapInputListFromEnum

		#region BootstrapInputList


		/// <summary>
		/// List-based inputs use the lower-case fields asButtonGroup and asButtonGroupStyle, while
		/// the enum-based ones above use capitalised names. The container changes are the same.
		/// </summary>
		public static BootstrapInputList<TModel, TSource, SValue, SText> AsButtonGroup<TModel, TSource, SValue, SText>(this BootstrapInputList<TModel, TSource, SValue, SText> input, ButtonStyle style = TwitterBootstrap3.ButtonStyle.Default)
		{
			input._model.asButtonGroup = true;
			input._model.asButtonGroupStyle = style;

			input._model.containerHtmlAttributes.AddOrMergeCssClass("class", "btn-group");
			input._model.containerHtmlAttributes.MergeHtmlAttributes(new { data_toggle = "buttons" }.ToDictionary());

			return input;
		}

		/// <summary>
		/// Control-group version of the list-based AsButtonGroup, with the same model fields and
		/// container attributes.
		/// </summary>
		public static BootstrapControlGroupInputList<TModel, TSource, SValue, SText> AsButtonGroup<TModel, TSource, SValue, SText>(this BootstrapControlGroupInputList<TModel, TSource, SValue, SText> input, ButtonStyle style = TwitterBootstrap3.ButtonStyle.Default)
		{
			input._model.asButtonGroup = true;
			input._model.asButtonGroupStyle = style;

			input._model.containerHtmlAttributes.AddOrMergeCssClass("class", "btn-group");
			input._model.containerHtmlAttributes.MergeHtmlAttributes(new { data_toggle = "buttons" }.ToDictionary());

			return input;
		}

		#endregion
		#endregion Grid widths
	}
}
