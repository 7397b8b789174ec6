using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Web.Mvc;

namespace TwitterBootstrapMVC.TypeExtensions
{
    /// <summary>
    /// Attribute dictionaries, enum descriptions and type checks shared by the controls and
    /// renderers. Dictionaries made here compare keys without case, as HTML attribute names do.
    /// </summary>
    internal static class TypeExtensions
    {
        /// <summary>
        /// One entry per public property, '_' in names becoming '-'; a dictionary is copied as it
        /// is and null gives an empty dictionary.
        /// </summary>
        public static IDictionary<string, object> ToDictionary(this object obj)
        {
            var result = NewDictionary();
            if (obj == null) return result;

            var generic = obj as IEnumerable<KeyValuePair<string, object>>;
            if (generic != null)
            {
                foreach (var pair in generic) result[pair.Key] = pair.Value;
                return result;
            }

            var dictionary = obj as IDictionary;
            if (dictionary != null)
            {
                foreach (DictionaryEntry entry in dictionary) result[Convert.ToString(entry.Key, CultureInfo.InvariantCulture)] = entry.Value;
                return result;
            }

            foreach (var property in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
            {
                if (property.GetIndexParameters().Length > 0 || !property.CanRead) continue;
                result[property.Name.Replace('_', '-')] = property.GetValue(obj, null);
            }
            return result;
        }

        /// <summary>
        /// As ToDictionary, with keys lower-cased and prefixed with "data-" unless they already are
        /// ({ Value = 1 } gives data-value).
        /// </summary>
        public static IDictionary<string, object> ToHtmlDataAttributes(this object obj)
        {
            var result = NewDictionary();
            foreach (var pair in obj.ToDictionary())
            {
                var key = pair.Key.Replace('_', '-').ToLowerInvariant();
                result[key.StartsWith("data-", StringComparison.Ordinal) ? key : "data-" + key] = pair.Value;
            }
            return result;
        }

        /// <summary>
        /// A later value replaces an earlier one, except "class", whose tokens are merged. A null
        /// source changes nothing.
        /// </summary>
        public static void MergeHtmlAttributes(this IDictionary<string, object> target, IDictionary<string, object> source)
        {
            if (target == null || source == null) return;
            foreach (var pair in source.ToList())
            {
                var key = MatchingKey(target.Keys, pair.Key);
                if (IsClass(key) && pair.Value != null) target.AddOrMergeCssClass(key, pair.Value.ToString());
                else target[key] = pair.Value;
            }
        }

        public static TagBuilder MergeHtmlAttributes(this TagBuilder tagBuilder, IDictionary<string, object> source)
        {
            if (source == null) return tagBuilder;
            foreach (var pair in source)
            {
                var value = pair.Value == null ? null : Convert.ToString(pair.Value, CultureInfo.InvariantCulture);
                // A "Class" key joins the "class" attribute that TagBuilder.AddCssClass writes.
                if (IsClass(pair.Key)) tagBuilder.AddOrMergeCssClass(value);
                else tagBuilder.Attributes[MatchingKey(tagBuilder.Attributes.Keys, pair.Key)] = value;
            }
            return tagBuilder;
        }

        /// <summary>
        /// Adds the classes to the value under key, keeping those already there; null or empty css
        /// changes nothing.
        /// </summary>
        public static IDictionary<string, object> AddOrMergeCssClass(this IDictionary<string, object> htmlAttributes, string key, string css)
        {
            if (string.IsNullOrEmpty(css)) return htmlAttributes;
            object existing;
            htmlAttributes.TryGetValue(key, out existing);
            htmlAttributes[key] = MergeClasses(existing == null ? null : existing.ToString(), css);
            return htmlAttributes;
        }

        public static TagBuilder AddOrMergeCssClass(this TagBuilder tagBuilder, string css)
        {
            if (string.IsNullOrEmpty(css)) return tagBuilder;
            string existing;
            tagBuilder.Attributes.TryGetValue("class", out existing);
            tagBuilder.Attributes["class"] = MergeClasses(existing, css);
            return tagBuilder;
        }

        public static IDictionary<string, object> AddOrReplace(this IDictionary<string, object> htmlAttributes, string key, object value)
        {
            htmlAttributes[key] = value;
            return htmlAttributes;
        }

        public static IDictionary<string, object> AddIfNotExist(this IDictionary<string, object> htmlAttributes, string key, object value)
        {
            if (!htmlAttributes.ContainsKey(key)) htmlAttributes.Add(key, value);
            return htmlAttributes;
        }

        public static IDictionary<string, object> RemoveCssClass(this IDictionary<string, object> htmlAttributes, string key, string css)
        {
            object existing;
            if (!htmlAttributes.TryGetValue(key, out existing) || existing == null) return htmlAttributes;
            var remaining = SplitClasses(existing.ToString()).Where(c => c != css).ToList();
            if (remaining.Count == 0) htmlAttributes.Remove(key);
            else htmlAttributes[key] = string.Join(" ", remaining);
            return htmlAttributes;
        }

        /// <summary>
        /// A new dictionary, safe to change, with '_' in keys becoming '-'. Null values stay, for
        /// bare attributes such as autofocus.
        /// </summary>
        public static IDictionary<string, object> FormatHtmlAttributes(this IDictionary<string, object> htmlAttributes)
        {
            var result = NewDictionary();
            if (htmlAttributes == null) return result;
            foreach (var pair in htmlAttributes) result[pair.Key.Replace('_', '-')] = pair.Value;
            return result;
        }

        public static string F(this string format, params object[] args)
        {
            return string.Format(format, args);
        }

        public static void AddCssStyle(this TagBuilder tagBuilder, string property, string value)
        {
            string style;
            tagBuilder.Attributes.TryGetValue("style", out style);
            if (!string.IsNullOrEmpty(style) && !style.TrimEnd().EndsWith(";", StringComparison.Ordinal)) style += ";";
            tagBuilder.Attributes["style"] = style + property + ":" + value + ";";
        }

        /// <summary>The member's [Description] text, else its name.</summary>
        public static string GetEnumDescription(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var description = field == null ? null : (DescriptionAttribute)Attribute.GetCustomAttribute(field, typeof(DescriptionAttribute));
            return description != null ? description.Description : value.ToString();
        }

        /// <summary>The id MVC gives an input of this name: '.', '[' and ']' become '_'.</summary>
        public static string FormatForMvcInputId(this string name)
        {
            if (name == null) return null;
            return name.Replace('.', '_').Replace('[', '_').Replace(']', '_');
        }

        /// <summary>A generic collection type such as List&lt;TEnum&gt;.</summary>
        public static bool IsGenericEnumerable(this Type type)
        {
            return type.IsGenericType && typeof(IEnumerable).IsAssignableFrom(type);
        }

        public static bool IsNullableEnum(this Type type)
        {
            var underlying = Nullable.GetUnderlyingType(type);
            return underlying != null && underlying.IsEnum;
        }

        /// <summary>
        /// One item per member of the model's enum type (Nullable unwrapped): text the description,
        /// value the member name, selected when it equals the model's value.
        /// </summary>
        public static IEnumerable<SelectListItem> SelectListItemsFromEnumMetadata(this ModelMetadata metadata)
        {
            var type = Nullable.GetUnderlyingType(metadata.ModelType) ?? metadata.ModelType;
            return Enum.GetValues(type).Cast<Enum>().Select(e => new SelectListItem
            {
                Text = e.GetEnumDescription(),
                Value = e.ToString(),
                Selected = e.Equals(metadata.Model)
            }).ToList();
        }

        private static Dictionary<string, object> NewDictionary()
        {
            return new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        }

        /// <summary>The key already there under another case, else the key itself.</summary>
        private static string MatchingKey(IEnumerable<string> keys, string key)
        {
            return keys.FirstOrDefault(k => string.Equals(k, key, StringComparison.OrdinalIgnoreCase)) ?? key;
        }

        private static bool IsClass(string key)
        {
            return string.Equals(key, "class", StringComparison.OrdinalIgnoreCase);
        }

        private static IEnumerable<string> SplitClasses(string classes)
        {
            return (classes ?? "").Split(new[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>The existing classes, then each added one not already among them.</summary>
        private static string MergeClasses(string existing, string added)
        {
            var tokens = SplitClasses(existing).ToList();
            foreach (var token in SplitClasses(added))
                if (!tokens.Contains(token)) tokens.Add(token);
            return string.Join(" ", tokens);
        }
    }
}
