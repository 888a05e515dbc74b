using System;

namespace SpeechExecLogTool.Extensions
{
    /// <summary>
    /// Extension methods used by the forms.
    /// </summary>
    internal static class Extensions
    {
        /// <summary>
        /// Replaces oldValue with newValue; a null text stays null and a null newValue counts as "".
        /// </summary>
        internal static string ReplaceSafe(this string text, string oldValue, string newValue)
        {
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(oldValue))
                return text;

            return text.Replace(oldValue, newValue ?? "");
        }

        /// <summary>
        /// True when the value is a number other than zero; null and DBNull are not.
        /// </summary>
        internal static bool IsNonZero(this object value)
        {
            return value != null && !(value is DBNull) && Convert.ToDecimal(value) != 0;
        }
    }
}
