namespace lanriZo.Common.Utilities
{
    /// <summary>
    /// Conversions of attribute values read from script and configuration files.
    /// </summary>
    public static class StringExtensions
    {
        /// <summary>
        /// "True" or "False" in any case; a missing (null) or unreadable value is false.
        /// </summary>
        public static bool ToBoolean(this string value)
        {
            bool result;
            bool.TryParse(value, out result);
            return result;
        }
    }
}
