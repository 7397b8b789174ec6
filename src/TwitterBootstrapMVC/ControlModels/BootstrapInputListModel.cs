/*
 * Carries the settings for a check-box or radio list whose items come from a source collection.
 * The value and text expressions pick each item's submitted value and label, and further
 * expressions decide, per item, its attributes and whether it starts checked or disabled. Builders
 * fill the fields and a renderer reads them. Only the two shared attribute dictionaries are
 * created up front; the expressions and sourceData stay null until set. The validation style
 * follows the global version at construction.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.ControlModels
{
    /// <summary>
    /// TModel is not used by the model itself; it keeps the type in step with the builder and
    /// the list renderer.
    /// </summary>
    public class BootstrapInputListModel<TModel, TSource, SValue, SText>
    {
        public BootstrapInputListModel()
        {
            commonInputHtmlAttributes = new Dictionary<string, object>();
            containerHtmlAttributes = new Dictionary<string, object>();
            // Columns apply unless a condition turns them off.
            displayInColumnsCondition = true;
            // Inline for version 2, block otherwise.
            validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;
        }

        public List<TSource> sourceData;
        public string htmlFieldName;
        public ModelMetadata metadata;
        public Expression<Func<TSource, SValue>> valueExpression;
        public Expression<Func<TSource, SText>> textExpression;
        public BootstrapInputType inputType;
        public Expression<Func<TSource, object>> inputHtmlAttributesExpression;
        public Expression<Func<TSource, object>> labelHtmlAttributesExpression;
        public Expression<Func<TSource, bool>> checkedValueExpression;
        public Expression<Func<TSource, bool>> disabledValueExpression;
        public IDictionary<string, object> commonInputHtmlAttributes;
        public IDictionary<string, object> containerHtmlAttributes;
        public int? numberOfColumns;
        /// <summary>
        /// With numberOfColumns 2 and 150 here, the list is capped at 2 × 150 = 300 pixels wide and
        /// each item gets a 150-pixel column, as the tests check.
        /// </summary>
        public int columnPixelWidth;
        public bool displayInColumnsCondition;
        public bool displayInlineBlock;
        public bool isOverflow;
        public int? overflowWidth;
        public int overflowHeight;
        public string containerCssClass;
        public bool asButtonGroup;
        public object asButtonGroupStyle;
        public bool labelPositionedLeft;
        public bool displayValidationMessage;
        public HelpTextStyle validationMessageStyle;
    }
}
