namespace TwitterBootstrapMVC
{
    /// <summary>
    /// Licence state read by the Html.Bootstrap() and Ajax.Bootstrap() entry points.
    /// </summary>
    public static class Bootstrap
    {
        /// <summary>
        /// Null until Configure has run; no valid licence is ever found, so it then stays false.
        /// </summary>
        internal static bool? LicenseIsValid { get; private set; }

        internal static string LicenseErrorMessage { get; private set; }

        public static void Configure()
        {
            LicenseIsValid = false;
            LicenseErrorMessage = "No valid licence was found for this application.";
        }
    }
}
