/*
 * Builds CSS class strings for form groups, labels, input containers, add-ons, dropdown headers
 * and validation messages, choosing older or newer class names from the shared static Version
 * field. Grid widths arrive as nullable column counts for the xs, sm, md and lg sizes and become
 * "col-<size>-<n>" classes, joined with single spaces by the AddClass helper. A horizontal layout
 * is detected by comparing formType.ToString() with "Horizontal". The label, control and
 * validation-message methods each default to a label width of 2 at the lg size when no label width
 * is given, so their columns line up.
 */
namespace TwitterBootstrapMVC.Infrastructure.ConfigurationClasses
{
    public static class VersionSpecific
    {
        /// <summary>
        /// Read on every call and never set here. Some methods test it against 2 and others against
        /// 3, so a value other than 2 or 3 gets newer names from some methods and older names from
        /// others.
        /// </summary>
        public static int Version;

        public static string ControlGroup()
        {
            if (Version == 2)
                return "control-group";

            return "form-group";
        }

        public static string ControlGroupError()
        {
            if (Version == 2)
                return "error";

            return "has-error";
        }

        public static string Controls(
            dynamic formType,
            int? labelXs, int? labelSm, int? labelMd, int? labelLg,
            int? inputXs, int? inputSm, int? inputMd, int? inputLg
            )
        {
            var controls = "";
            // Under Version 2 only the fixed "controls" class is returned and no grid widths
            // apply. Otherwise a null formType counts as horizontal here.
            if (Version == 2)
                controls = "controls";
            else if (formType == null || formType.ToString() == "Horizontal")
            {
                // Once any input width is given, label widths no longer produce complement classes
                // at any size, so explicit input columns are never mixed with derived ones.
                var anyInputWidth = inputXs != null || inputSm != null || inputMd != null || inputLg != null;
                if (labelXs == null && labelSm == null && labelMd == null && labelLg == null)
                    labelLg = 2;

                // Example: with no widths at all, labelLg becomes 2 and the result is "col-lg-10".
                // With labelSm 3 and inputMd 6, the result is only "col-md-6", because
                // anyInputWidth is true.
                if (inputXs != null)
                    controls = controls.AddClass("col-xs-" + inputXs.Value);
                else if (labelXs != null && anyInputWidth == false)
                    controls = controls.AddClass("col-xs-" + (12 - labelXs.Value));

                if (inputSm != null)
                    controls = controls.AddClass("col-sm-" + inputSm.Value);
                else if (labelSm != null && anyInputWidth == false)
                    controls = controls.AddClass("col-sm-" + (12 - labelSm.Value));

                if (inputMd != null)
                    controls = controls.AddClass("col-md-" + inputMd.Value);
                else if (labelMd != null && anyInputWidth == false)
                    controls = controls.AddClass("col-md-" + (12 - labelMd.Value));

                if (inputLg != null)
                    controls = controls.AddClass("col-lg-" + inputLg.Value);
                else if (labelLg != null && anyInputWidth == false)
                    controls = controls.AddClass("col-lg-" + (12 - labelLg.Value));
            }

            return controls;
        }

        public static string FormGroupInline(
            dynamic formType,
            int? inputXs, int? inputSm, int? inputMd, int? inputLg)
        {
            var formInline = "";
            // Applies only under Version 3 to non-horizontal forms, a null formType included, and
            // puts the raw input widths on the group.
            if (Version == 3 && (formType == null || formType.ToString() != "Horizontal"))
            {
                if (inputXs != null)
                    formInline = formInline.AddClass("col-xs-" + inputXs.Value);
                if (inputSm != null)
                    formInline = formInline.AddClass("col-sm-" + inputSm.Value);
                if (inputMd != null)
                    formInline = formInline.AddClass("col-md-" + inputMd.Value);
                if (inputLg != null)
                    formInline = formInline.AddClass("col-lg-" + inputLg.Value);
            }
            return formInline;
        }

        public static string ControlLabel(
            dynamic formType,
            int? xs, int? sm, int? md, int? lg)
        {
            var classes = "control-label";
            if (xs == null && sm == null && md == null && lg == null)
                lg = 2; //If no column setting was specified, snap to a sizable default layout
            // Unlike Controls, a null formType is not horizontal here, so only "control-label" is
            // returned.
            if (Version == 3 && (formType != null && formType.ToString() == "Horizontal"))
                classes = classes.AddClass(ColClass(xs, sm, md, lg));
            return classes;
        }

        /// <summary>
        /// Classes come out in xs, sm, md, lg order, and all-null input gives an empty string.
        /// </summary>
        public static string ColClass(int? xs, int? sm, int? md, int? lg)
        {
            var classes = string.Empty;
            if (xs != null)
                classes = classes.AddClass("col-xs-" + xs.Value);
            if (sm != null)
                classes = classes.AddClass("col-sm-" + sm.Value);
            if (md != null)
                classes = classes.AddClass("col-md-" + md.Value);
            if (lg != null)
                classes = classes.AddClass("col-lg-" + lg.Value);
            return classes;
        }

        /// <summary>
        /// Joins with a single space, or returns cssClass alone when s is null or empty, so no
        /// leading space appears.
        /// </summary>
        private static string AddClass(this string s, string cssClass)
        {
            if (!string.IsNullOrEmpty(s))
                return s + " " + cssClass;

            return cssClass;
        }

        public static string InputGroupAddon(bool isBtn)
        {
            if (Version == 2)
                return "add-on";

            return isBtn ? "input-group-btn" : "input-group-addon";
        }

        public static string InputGroup(bool isPrepend)
        {
            if (Version == 3)
                return "input-group";

            return isPrepend ? "input-prepend" : "input-append";
        }

        public static string DropDownHeader()
        {
            if (Version != 3)
                return "nav-header";
            return "dropdown-header";
        }

        public static string ValMessageInline(
            dynamic formType,
            int? labelXs, int? labelSm, int? labelMd, int? labelLg,
            int? inputXs, int? inputSm, int? inputMd, int? inputLg)
        {
            var valMessageFormInline = string.Empty;
            // Example: labelLg 2 and inputLg 7 give "col-lg-3", the columns left after the label
            // and input. A size gets a class only when both its label and input widths are set,
            // and a null formType yields an empty string.
            if (formType != null && formType.ToString() == "Horizontal")
            {
                if (labelXs == null && labelSm == null && labelMd == null && labelLg == null)
                    labelLg = 2;
                if (labelXs != null && inputXs != null)
                    valMessageFormInline = valMessageFormInline.AddClass("col-xs-" + (12 - labelXs - inputXs));
                if (labelSm != null && inputSm != null)
                    valMessageFormInline = valMessageFormInline.AddClass("col-sm-" + (12 - labelSm - inputSm));
                if (labelMd != null && inputMd != null)
                    valMessageFormInline = valMessageFormInline.AddClass("col-md-" + (12 - labelMd - inputMd));
                if (labelLg != null && inputLg != null)
                    valMessageFormInline = valMessageFormInline.AddClass("col-lg-" + (12 - labelLg - inputLg));
            }
            return valMessageFormInline;
        }
    }
}
