using System;
using System.Collections.Generic;
using System.Linq;

namespace Common.Utils
{
    public static class StringUtil
    {
        /// <summary>
        /// Trims the keywords, drops empty and repeated ones, and tags each with "#" and its
        /// position, so that BuildUrl keeps the part before the one '#'.
        /// </summary>
        public static List<string> ParseKeyWords(this List<string> keywords)
        {
            return keywords.Select(k => k?.Trim()).Where(k => !string.IsNullOrEmpty(k)).Distinct()
                .Select((k, i) => $"{k}#{i}").ToList();
        }

        /// <summary>
        /// The keyword as a path segment of a search address, in the interface language given.
        /// </summary>
        public static string StringTemplateFormat(this string keyword, string langCode = null)
        {
            var code = Uri.EscapeDataString(keyword.Trim());
            return string.IsNullOrEmpty(langCode) ? code : $"{code}?hl={Uri.EscapeDataString(langCode)}";
        }

        public static bool IsAvailable(this string url)
        {
            return Uri.TryCreate(url, UriKind.Absolute, out var uri) && (uri.Scheme == Uri.UriSchemeHttp || uri.Scheme == Uri.UriSchemeHttps);
        }
    }

    public static class CheckUtil
    {
        /// <summary>
        /// Runs the check; a failure is written to the console and does not stop the caller.
        /// </summary>
        public static void Check(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
