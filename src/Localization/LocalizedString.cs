namespace FarEastMod.Localization
{
    /// <summary>
    /// The contents of a localized string, must be specified through Locale Keys (Int)
    /// </summary>
    public struct LocalizedString
    {
        private int key;
        private string value;

        /// <summary>
        /// The Localized String's ID used to retrieve the appropriate localized string
        /// </summary>
        public int Key { get { return key; } }

        /// <summary>
        /// value must not be null, because GetValue calls Replace on it.
        /// </summary>
        public LocalizedString(int key, string value)
        {
            this.key = key;
            this.value = value;
        }

        /// <summary>
        /// Formats a string to the specified arguments when there is a string reliant on passed in context:
        /// 
        /// Formatting:
        ///     Demo Localized String: "Var: %ARG0%"
        ///     Format: GetValue("Test") => Results in "Var: Test"
        ///     
        ///     Demo Localized String: "%ARG0%-%ARG1%"
        ///     Format: GetValue("Minimum", "Maximum") => Results in "Minimum-Maximum"
        /// </summary>
        /// <param name="args">Any values you wish to pass into the localized string</param>
        /// <returns>A formatted localized string</returns>
        public string GetValue(params object[] args)
        {
            // A literal backslash-n in the locale file becomes a real newline.
            string r = value.Replace(@"\n", "\n");
            for (int i = 0; i < args.Length; i++)
            {
                // Arguments replace %ARG0%, %ARG1% and so on by position; a null argument throws
                // in ToString.
                r = r.Replace($"%ARG{i}%", args[i].ToString());
            }
            return r;
        }
    }
}
