using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Web;
using System.Web.Mvc;
using TwitterBootstrapMVC.Infrastructure.ConfigurationClasses;
using TwitterBootstrapMVC.TypeExtensions;

namespace TwitterBootstrapMVC.Infrastructure
{
    /// <summary>
    /// Metadata look-ups and version-specific classes shared by the renderers and the V2/V3
    /// extensions.
    /// </summary>
    internal static class BootstrapHelper
    {
        /// <summary>
        /// A tooltip from the metadata's "Tooltip" value (MVC's [AdditionalMetadata("Tooltip", "…")]),
        /// or null when there is none.
        /// </summary>
        public static Tooltip CheckTooltipAttribute(ModelMetadata metadata)
        {
            object text;
            if (metadata == null || !metadata.AdditionalValues.TryGetValue("Tooltip", out text)) return null;
            return text is string ? new Tooltip((string)text) : null;
        }

        public static string GetHelpTextFromMetadata(this ModelMetadata metadata)
        {
            return metadata == null ? null : metadata.Description;
        }

        /// <summary>The watermark, else the display name, else the last segment of the field name.</summary>
        public static string GetPlaceholderFromMetadata(string htmlFieldName, ModelMetadata metadata)
        {
            if (metadata != null && !string.IsNullOrEmpty(metadata.Watermark)) return metadata.Watermark;
            if (metadata != null && !string.IsNullOrEmpty(metadata.DisplayName)) return metadata.DisplayName;
            return htmlFieldName == null ? null : htmlFieldName.Split('.').Last();
        }

        public static string GetClassForButtonSize(ButtonSize size)
        {
            var v2 = VersionSpecific.Version == 2;
            switch (size)
            {
                case ButtonSize.Large: return v2 ? "btn-large" : "btn-lg";
                case ButtonSize.Small: return v2 ? "btn-small" : "btn-sm";
                case ButtonSize.Mini: return v2 ? "btn-mini" : "btn-xs";
                default: return "";
            }
        }

        /// <summary>
        /// The style's class; without one, the page-wide style set by Globals().ButtonStyle(…),
        /// else btn-default.
        /// </summary>
        public static string GetClassForButtonStyle(HtmlHelper html, object style)
        {
            return ClassOf(style ?? PageWide(html, "BMVC.Globals.ButtonStyle")) ?? "btn-default";
        }

        /// <summary>The size's class; without one, the page-wide size set by Globals().InputSize(…), else none.</summary>
        public static string GetClassForInputSize(HtmlHelper html, object size)
        {
            return ClassOf(size ?? PageWide(html, "BMVC.Globals.InputSize")) ?? "";
        }

        public static string GetClassForNavType(this Enum navType)
        {
            return navType.GetEnumDescription();
        }

        public static string GetClassForTabsDirection(this string direction)
        {
            switch (direction)
            {
                case "Left": return "tabs-left";
                case "Right": return "tabs-right";
                case "Bottom": return "tabs-below";
                default: return "";
            }
        }

        /// <summary>
        /// Wraps the "{0}" slot of format in an input group holding the prepended and appended
        /// add-ons. The result goes to string.Format, so braces in the add-ons are escaped.
        /// </summary>
        public static string AccountForAppendPrepend(HtmlHelper html, string format, IEnumerable<Tuple<IHtmlString, object>> prepend, IEnumerable<Tuple<IHtmlString, object>> append)
        {
            var prepends = (prepend ?? Enumerable.Empty<Tuple<IHtmlString, object>>()).ToList();
            var appends = (append ?? Enumerable.Empty<Tuple<IHtmlString, object>>()).ToList();
            if (prepends.Count == 0 && appends.Count == 0) return format;

            // Version 3 names both sides "input-group", so the class appears once.
            var group = new TagBuilder("div");
            if (prepends.Count > 0) group.AddOrMergeCssClass(VersionSpecific.InputGroup(true));
            if (appends.Count > 0) group.AddOrMergeCssClass(VersionSpecific.InputGroup(false));

            var inner = new StringBuilder();
            prepends.ForEach(p => inner.Append(AddOn(p)));
            inner.Append("{0}");
            appends.ForEach(a => inner.Append(AddOn(a)));
            group.InnerHtml = inner.ToString();

            return format.Replace("{0}", group.ToString(TagRenderMode.Normal));
        }

        private static string AddOn(Tuple<IHtmlString, object> addOn)
        {
            var content = addOn.Item1 == null ? "" : addOn.Item1.ToHtmlString();
            var trimmed = content.TrimStart();
            // Buttons and links sit in input-group-btn, anything else (icons, text) in an add-on.
            var isBtn = trimmed.StartsWith("<button", StringComparison.OrdinalIgnoreCase) || trimmed.StartsWith("<a ", StringComparison.OrdinalIgnoreCase) || trimmed.StartsWith("<input", StringComparison.OrdinalIgnoreCase);
            var span = new TagBuilder("span");
            span.AddOrMergeCssClass(VersionSpecific.InputGroupAddon(isBtn)).MergeHtmlAttributes(addOn.Item2.ToDictionary());
            span.InnerHtml = content;
            return span.ToString(TagRenderMode.Normal).Replace("{", "{{").Replace("}", "}}");
        }

        private static object PageWide(HtmlHelper html, string key)
        {
            return html == null || html.ViewContext == null || html.ViewContext.Controller == null ? null : html.ViewContext.Controller.ViewData[key];
        }

        /// <summary>An enum's [Description]; any other value as text; null stays null.</summary>
        private static string ClassOf(object value)
        {
            if (value == null) return null;
            var e = value as Enum;
            return e != null ? e.GetEnumDescription() : value.ToString();
        }
    }
}
