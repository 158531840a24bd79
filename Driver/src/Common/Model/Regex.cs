using System;
using System.Collections.Generic;
using System.Linq;
using TextRegex = System.Text.RegularExpressions.Regex;

// Kept out of Common.Utils so that MapExtractor's Regex still means the framework's.
namespace Common.Utils.Model
{
    public static class Regex
    {
        private static readonly TextRegex email = new TextRegex(@"[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}");

        /// <summary>
        /// Every distinct e-mail address in the text, in the order they stand.
        /// </summary>
        public static List<string> GetEmail(string text)
        {
            return email.Matches(text ?? string.Empty).Cast<System.Text.RegularExpressions.Match>()
                .Select(m => m.Value.Trim('.')).Distinct(StringComparer.OrdinalIgnoreCase).ToList();
        }

        /// <summary>
        /// The text reduced to its addresses, one a line.
        /// </summary>
        public static string ReplaceEmail(string text)
        {
            return string.Join(Environment.NewLine, GetEmail(text));
        }
    }
}
