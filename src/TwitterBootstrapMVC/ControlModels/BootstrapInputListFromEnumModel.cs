/*
 * Holds the settings for a check-box or radio list built from an enum's members. Builders fill the
 * public fields and a renderer reads them. The constructor creates every attribute dictionary and
 * list, so callers can merge into them without null checks. It also picks the validation message
 * style from the global Bootstrap version, so that version must be set before a model is created.
 */
using System;
using System.Collections.Generic;
using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.Infrastructure.Enums;

namespace TwitterBootstrapMVC.ControlModels
{
    public class BootstrapInputListFromEnumModel
    {
        public BootstrapInputListFromEnumModel()
        {
            inputHtmlAttributes = new Dictionary<string, object>();
            labelHtmlAttributes = new Dictionary<string, object>();
            commonInputHtmlAttributes = new Dictionary<string, object>();
            containerHtmlAttributes = new Dictionary<string, object>();
            inputHtmlAttributesFromFunc = new List<Tuple<object, object>>();
            inputDataAttributesFromFunc = new List<Tuple<object, object>>();
            labelHtmlAttributesFromFunc = new List<Tuple<object, object>>();
            // Columns apply unless a condition turns them off.
            displayInColumnsCondition = true;
            // Inline for version 2, block otherwise.
            validationMessageStyle = VersionSpecific.Version == 2 ? HelpTextStyle.Inline : HelpTextStyle.Block;
        }

        public string htmlFieldName;
        public ModelMetadata metadata;
        public BootstrapInputType inputType;
        /// <summary>
        /// When null, the renderer takes the enum type from the metadata's model type.
        /// </summary>
        public Type EnumType;
        public int? numberOfColumns;
        public int columnPixelWidth;
        public bool displayInColumnsCondition;
        public bool displayInlineBlock;
        public int marginRightPx;
        public IDictionary<string, object> inputHtmlAttributes;
        public IDictionary<string, object> labelHtmlAttributes;
        public IDictionary<string, object> commonInputHtmlAttributes;
        public IDictionary<string, object> containerHtmlAttributes;
        public List<Tuple<object, object>> inputHtmlAttributesFromFunc;
        public List<Tuple<object, object>> inputDataAttributesFromFunc;
        public List<Tuple<object, object>> labelHtmlAttributesFromFunc;
        public bool labelPositionedLeft;
        /// <summary>
        /// All three ordering flags start false and ExcludeMembers starts null, and each stays so
        /// until a builder sets it.
        /// </summary>
        public bool OrderByValue;
        public bool OrderByDescription;
        public bool OrderDesc;
        public Enum[] ExcludeMembers;
        public bool AsButtonGroup;
        public object AsButtonGroupStyle;
        public bool displayValidationMessage;
        public HelpTextStyle validationMessageStyle;
    }
}
