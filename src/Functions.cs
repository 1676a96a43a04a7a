/*
 * Formats the current local time as a sortable timestamp and strips every non-letter, non-digit
 * character from text.
 */
using System;
using System.Linq;

namespace APS.Utilities
{
    public static class Functions
    {
        public static string FormattedDateTimeStampString
        {
            get { return DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"); }
        }

        public static string RemoveNonAlphaNumericCharacters(string text)
        {
            return new string(text.Where(char.IsLetterOrDigit).ToArray());
        }
    }
}
