/*
 * Fluent builders for HTML select elements. The generic base writes every setting (id, option
 * label, attributes, add-ons, tooltip, dependency data attributes, selected value, validation
 * display) into one BootstrapSelectElementModel, and nothing is rendered until ToHtmlString passes
 * that model to Renderer. The plain and enum subclasses differ only in how the item list is
 * supplied. The control-group subclasses also keep the group's layout model and take their
 * validation-message default from the controller's ViewData. They render through
 * RenderControlGroupSelectElement with a label model built from the group widths, or hand the same
 * select model to a labeled wrapper through Label().
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Linq.Expressions;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.ControlModels;
using TwitterBootstrapMVC.ControlInterfaces;
using TwitterBootstrapMVC.Infrastructure.Enums;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.TypeExtensions;
using TwitterBootstrapMVC.Renderers;

namespace TwitterBootstrapMVC.Controls
{
    /// <summary>
    /// Fluent base for select-element builders. TInput is the concrete subclass, so every setter
    /// returns it and chained calls keep access to subclass-only members such as Label. The cast
    /// to TInput only holds when a subclass passes itself as TInput.
    /// </summary>
    public class BootstrapDropDownListBase<TModel, TInput>
        : IHtmlString where TInput : BootstrapDropDownListBase<TModel, TInput>
    {
        /// <summary>
        /// Used at render time and by the DependsOn methods to resolve an expression into the full
        /// field name within the current template.
        /// </summary>
        protected HtmlHelper<TModel> html;
        /// <summary>
        /// Internal so that the control-group subclasses can pass this model to the labeled
        /// wrapper. Setters called before Label() are therefore part of what the wrapper receives.
        /// </summary>
        internal BootstrapSelectElementModel _model = new BootstrapSelectElementModel();

        /// <summary>
        /// selectedValue starts as metadata.Model, so the property's current value is preselected
        /// unless SelectedValue is called later. metadata must not be null because its Model is
        /// read here.
        /// </summary>
        public BootstrapDropDownListBase(HtmlHelper<TModel> html, string htmlFieldName, IEnumerable<SelectListItem> selectList, ModelMetadata metadata)
        {
            this.html = html;

            _model.htmlFieldName = htmlFieldName;
            _model.selectList = selectList;
            _model.metadata = metadata;
            _model.selectedValue = metadata.Model;
        }

        /// <summary>
        /// This overload sets only the option label and leaves the select list untouched.
        /// </summary>
        public BootstrapDropDownListBase(HtmlHelper<TModel> html, string htmlFieldName, string optionLabel, ModelMetadata metadata)
        {
            this.html = html;

            _model.htmlFieldName = htmlFieldName;
            _model.optionLabel = optionLabel;
            _model.metadata = metadata;
            _model.selectedValue = metadata.Model;
        }

        public TInput Id(string id)
        {
            _model.id = id;
            return (TInput)this;
        }

        public TInput OptionLabel(string optionLabel)
        {
            _model.optionLabel = optionLabel;
            return (TInput)this;
        }

        /// <summary>
        /// Both HtmlAttributes overloads merge into the same dictionary. The object overload first
        /// converts an anonymous object with ToDictionary.
        /// </summary>
        public TInput HtmlAttributes(IDictionary<string, object> htmlAttributes)
        {
            TypeExtensions.TypeExtensions.MergeHtmlAttributes(_model.htmlAttributes, htmlAttributes);
            return (TInput)this;
        }

        public TInput HtmlAttributes(object htmlAttributes)
        {
            _model.htmlAttributes.MergeHtmlAttributes(htmlAttributes.ToDictionary());
            return (TInput)this;
        }

        /// <summary>
        /// Goes through AddOrMergeCssClass rather than AddOrReplace, which the other
        /// single-attribute setters use.
        /// </summary>
        public TInput Class(string cssClass)
        {
            _model.htmlAttributes.AddOrMergeCssClass("class", cssClass);
            return (TInput)this;
        }

        /// <summary>
        /// Renders given properties as data-* html attributes.
        /// <code>.Data(new { Text = model.source, Date = model.date })</code>
        /// renders <code>data-text="model.source" data-date="model.date"</code>
        /// </summary>
        /// <param name="htmlDataAttributes">Anonymous object containing properties which describes data-* html attributes. Property Detail="value" will be rendered as data-detail="value".</param>
        public TInput Data(object htmlDataAttributes)
        {
            _model.htmlAttributes.MergeHtmlAttributes(htmlDataAttributes.ToHtmlDataAttributes());
            return (TInput)this;
        }

        /// <summary>
        /// Sets drop down list to be read only.
        /// </summary>
        /// <param name="isReadonly">True if should apply readonly otherwise false.</param>
        public TInput Readonly(bool isReadonly = true)
        {
            // Passing false does nothing. It does not remove a readonly attribute set by an
            // earlier call.
            if (isReadonly)
                _model.htmlAttributes.AddOrReplace("readonly", "readonly");
            return (TInput)this;
        }

        public TInput Disabled(bool isDisabled = true)
        {
            // As with Readonly, false leaves any earlier disabled attribute in place.
            if (isDisabled)
                _model.htmlAttributes.AddOrReplace("disabled", "disabled");
            return (TInput)this;
        }

        public TInput DisabledDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string value)
        {
            // The expression text gets the template's field prefix and is then attribute-encoded.
            // For example, m => m.City under the prefix "Order" gives "Order.City".
            string targetId = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));
            _model.htmlAttributes.AddOrReplace("data-disabled-depends-on", targetId);
            _model.htmlAttributes.AddOrReplace("data-disabled-depends-val", value);
            return (TInput)this;
        }

        public TInput VisibleDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string value, string speed = null)
        {
            // Wraps the single value in an array and uses the multi-value overload, so both
            // produce the same attributes.
            return VisibleDependsOn(expression, new string[] { value }, speed);
        }

        public TInput VisibleDependsOn<TValue>(Expression<Func<TModel, TValue>> expression, string[] values, string speed = null)
        {
            string targetId = html.AttributeEncode(html.ViewData.TemplateInfo.GetFullHtmlFieldName(ExpressionHelper.GetExpressionText(expression)));
            _model.htmlAttributes.AddOrReplace("data-visible-depends-on", targetId);
            // The values are joined with a pipe, so { "A", "B" } becomes "A|B". The speed
            // attribute is written only when speed is non-empty.
            _model.htmlAttributes.AddOrReplace("data-visible-depends-val", string.Join("|", values));
            if (!string.IsNullOrEmpty(speed))
                _model.htmlAttributes.AddOrReplace("data-visible-depends-speed", speed);
            return (TInput)this;
        }

        public TInput Prepend(string htmlString, object containerHtmlAttributes = null)
        {
            // Each call adds another entry. The string is wrapped with MvcHtmlString.Create, so it
            // is treated as markup and not encoded here.
            _model.prependHtml.Add(new Tuple<IHtmlString, object>(
                MvcHtmlString.Create(htmlString), containerHtmlAttributes));
            return (TInput)this;
        }

        public TInput Prepend(IHtmlString htmlString, object containerHtmlAttributes = null)
        {
            _model.prependHtml.Add(new Tuple<IHtmlString, object>(htmlString, containerHtmlAttributes));
            return (TInput)this;
        }

        public TInput PrependIcon(string cssClass, object containerHtmlAttributes = null)
        {
            // Builds an Icon from the CSS class and stores it like any other prepended HTML, with
            // its optional container attributes.
            _model.prependHtml.Add(new Tuple<IHtmlString, object>(new Icon(cssClass), containerHtmlAttributes));
            return (TInput)this;
        }

        public TInput PrependIcon(Icon icon, object containerHtmlAttributes = null)
        {
            _model.prependHtml.Add(new Tuple<IHtmlString, object>(icon, containerHtmlAttributes));
            return (TInput)this;
        }

        public TInput Append(string htmlString, object containerHtmlAttributes = null)
        {
            _model.appendHtml.Add(new Tuple<IHtmlString, object>(
                MvcHtmlString.Create(htmlString), containerHtmlAttributes));
            return (TInput)this;
        }

        public TInput Append(IHtmlString htmlString, object containerHtmlAttributes = null)
        {
            _model.appendHtml.Add(new Tuple<IHtmlString, object>(htmlString, containerHtmlAttributes));
            return (TInput)this;
        }

        public TInput AppendIcon(string cssClass, object containerHtmlAttributes = null)
        {
            // The append methods mirror the prepend ones but fill appendHtml.
            _model.appendHtml.Add(new Tuple<IHtmlString, object>(new Icon(cssClass), containerHtmlAttributes));
            return (TInput)this;
        }

        public TInput AppendIcon(Icon icon, object containerHtmlAttributes = null)
        {
            _model.appendHtml.Add(new Tuple<IHtmlString, object>(icon, containerHtmlAttributes));
            return (TInput)this;
        }

        public TInput Tooltip(Tooltip tooltip)
        {
            // The tooltip is turned into a dictionary and merged with the existing attributes.
            _model.htmlAttributes.MergeHtmlAttributes(tooltip.ToDictionary());
            return (TInput)this;
        }

        public TInput Tooltip(string title)
        {
            // Shorthand that builds a Tooltip from a title alone.
            _model.htmlAttributes.MergeHtmlAttributes(new Tooltip(title).ToDictionary());
            return (TInput)this;
        }

        /// <summary>
        /// Sets Select Element SelectedValue.
        /// </summary>
        /// <param name="value">Value to set as Select Element SelectedValue.</param>
        public TInput SelectedValue(object value)
        {
            // Overrides the metadata.Model value that the constructor preselected.
            _model.selectedValue = value;
            return (TInput)this;
        }

        public TInput ShowValidationMessage(bool displayValidationMessage)
        {
            _model.displayValidationMessage = displayValidationMessage;
            // Version 2 puts the message inline and any other version uses block style. Passing
            // false clears the flag but leaves any style chosen earlier.
            if (displayValidationMessage)
                _model.validationMessageStyle =
                    Infrastructure.ConfigurationClasses.VersionSpecific.Version == 2
                    ? HelpTextStyle.Inline
                    : HelpTextStyle.Block;
            return (TInput)this;
        }

        public TInput AutoFocus(bool isFocused = true)
        {
            if (isFocused)
                this._model.htmlAttributes.MergeHtmlAttributes(new Dictionary<string, object>{{"autofocus", null}});
            return (TInput)this;
        }

        /// <summary>
        /// Gets Select Element as raw Html.
        /// </summary>
        /// <returns>Select Element string (as raw HTML).</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual string ToHtmlString()
        {
            // Renders with input type DropDownList and no label or group wrapper.
            return Renderer<TModel>.RenderSelectElement(
                html, _model, BootstrapInputType.DropDownList);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return this.ToHtmlString();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Type GetType()
        {
            return base.GetType();
        }
    }

    /// <summary>
    /// A drop-down list outside a form group.
    /// </summary>
    public class BootstrapDropDownList<TModel>
        : BootstrapDropDownListBase<TModel, BootstrapDropDownList<TModel>>
    {
        /// <summary>
        /// Passes itself as TInput, which makes the base's setter casts valid.
        /// </summary>
        public BootstrapDropDownList(HtmlHelper<TModel> html, string htmlFieldName, IEnumerable<SelectListItem> selectList, ModelMetadata metadata)
            : base(html, htmlFieldName, selectList, metadata)
        {
        }
    }

    /// <summary>
    /// A drop-down list of the enum's members, outside a form group.
    /// </summary>
    public class BootstrapDropDownListFromEnum<TModel>
        : BootstrapDropDownListBase<TModel, BootstrapDropDownListFromEnum<TModel>>
    {
        /// <summary>
        /// The item list comes from SelectListItemsFromEnumMetadata on the property's metadata.
        /// </summary>
        public BootstrapDropDownListFromEnum(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata)
            : base(html, htmlFieldName, metadata.SelectListItemsFromEnumMetadata(), metadata)
        {
        }
    }

    /// <summary>
    /// Drop-down list inside a form group, built from an explicit item list or an option label.
    /// </summary>
    public class BootstrapControlGroupDropDownList<TModel>
        : BootstrapDropDownListBase<TModel, BootstrapControlGroupDropDownList<TModel>>
    {
        internal BootstrapControlGroupModel _controlGroupModel;

        public BootstrapControlGroupDropDownList(HtmlHelper<TModel> html, string htmlFieldName, IEnumerable<SelectListItem> selectList, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel)
            : base(html, htmlFieldName, selectList, metadata)
        {
            // Reads a bool? from the controller's ViewData. A missing entry gives true, and an
            // entry of another type throws InvalidCastException when cast.
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;

            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupDropDownList(HtmlHelper<TModel> html, string htmlFieldName, string optionLabel, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel)
            : base(html, htmlFieldName, optionLabel, metadata)
        {
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;

            _controlGroupModel = controlGroupModel;
        }

        /// <summary>
        /// Returns the concrete labeled type, not the IBootstrapLabel interface that the editor
        /// returns.
        /// </summary>
        public BootstrapControlGroupLabeled<TModel> Label()
        {
            return new BootstrapControlGroupLabeled<TModel>(html, this._model, BootstrapInputType.DropDownList, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToHtmlString()
        {
            // Built like the editor's label model, but showRequiredStar is not set here.
            var labelModel = new BootstrapLabelModel
            {
                htmlFieldName = this._model.htmlFieldName,
                metadata = this._model.metadata,
                htmlAttributes = new { @class = VersionSpecific.ControlLabel(
                    _controlGroupModel.formType,
                    _controlGroupModel.labelXs,
                    _controlGroupModel.labelSm,
                    _controlGroupModel.labelMd,
                    _controlGroupModel.labelLg) }.ToDictionary(),
                widthXs = _controlGroupModel.labelXs,
                widthSm = _controlGroupModel.labelSm,
                widthMd = _controlGroupModel.labelMd,
                widthLg = _controlGroupModel.labelLg
            };

            // The input type is passed on so the renderer knows it is drawing a drop-down list.
            return Renderer<TModel>.RenderControlGroupSelectElement(
                html, this._model, labelModel, BootstrapInputType.DropDownList, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return this.ToHtmlString();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Type GetType()
        {
            return base.GetType();
        }
    }

    /// <summary>
    /// Enum-backed drop-down list inside a form group, with items from the enum metadata.
    /// </summary>
    public class BootstrapControlGroupDropDownListFromEnum<TModel>
        : BootstrapDropDownListBase<TModel, BootstrapControlGroupDropDownListFromEnum<TModel>>
    {
        internal BootstrapControlGroupModel _controlGroupModel;

        public BootstrapControlGroupDropDownListFromEnum(HtmlHelper<TModel> html, string htmlFieldName, ModelMetadata metadata, BootstrapControlGroupModel controlGroupModel)
            : base(html, htmlFieldName, metadata.SelectListItemsFromEnumMetadata(), metadata)
        {
            // Same ViewData default as the other group list: true when the entry is missing.
            _model.displayValidationMessage = (bool?)html.ViewContext.Controller.ViewData["BMVC.Globals.ShowValidationMessage"] ?? true;

            _controlGroupModel = controlGroupModel;
        }

        public BootstrapControlGroupDropDownListFromEnum<TModel> ExcludeMembers(params Enum[] members)
        {
            // Replaces any earlier exclusion list instead of adding to it.
            _model.ExcludeMembers = members;
            return this;
        }

        /// <summary>
        /// Sorts the items by their text.
        /// </summary>
        public BootstrapControlGroupDropDownListFromEnum<TModel> SortByName()
        {
            // Sorts the current items by Text and copies them into a new list, so "Medium",
            // "High", "Low" becomes "High", "Low", "Medium".
            _model.selectList = _model.selectList.OrderBy(x => x.Text).ToList();
            return this;
        }

        public BootstrapControlGroupLabeled<TModel> Label()
        {
            // Hands over the same select model, so exclusions and sorting set before this call are
            // included.
            return new BootstrapControlGroupLabeled<TModel>(html, this._model, BootstrapInputType.DropDownList, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToHtmlString()
        {
            // Same label construction as the non-enum group list.
            var labelModel = new BootstrapLabelModel
            {
                htmlFieldName = this._model.htmlFieldName,
                metadata = this._model.metadata,
                htmlAttributes = new { @class = VersionSpecific.ControlLabel(
                    _controlGroupModel.formType,
                    _controlGroupModel.labelXs,
                    _controlGroupModel.labelSm,
                    _controlGroupModel.labelMd,
                    _controlGroupModel.labelLg) }.ToDictionary(),
                widthXs = _controlGroupModel.labelXs,
                widthSm = _controlGroupModel.labelSm,
                widthMd = _controlGroupModel.labelMd,
                widthLg = _controlGroupModel.labelLg
            };

            // Renders through the same group select path as the non-enum list, with input type
            // DropDownList.
            return Renderer<TModel>.RenderControlGroupSelectElement(
                html, this._model, labelModel, BootstrapInputType.DropDownList, _controlGroupModel);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override string ToString()
        {
            return this.ToHtmlString();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override bool Equals(object obj)
        {
            return base.Equals(obj);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public new Type GetType()
        {
            return base.GetType();
        }
    }
}
