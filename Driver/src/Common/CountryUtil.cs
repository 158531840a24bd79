/*
 * Reads the country list from an embedded resource on the first call and caches it in a static
 * field, so every later call returns that same list.
 */
using Common.Utils.Model;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Common.Utils
{
    public static class CountryUtil
    {
        private static List<SearchCountry> countryList;

        /// <summary>
        /// The countries of countries.txt (Name|Country|Language a line), read once and shared.
        /// </summary>
        public static List<SearchCountry> GetSearchCountryList()
        {
            if (countryList == null)
            {
                // With no resource named "countries.txt" the stream is null and the reader's
                // constructor throws.
                using (var reader = new StreamReader(typeof(CountryUtil).Assembly.GetManifestResourceStream("countries.txt")))
                {
                    // Splitting on both CR and LF and dropping empty entries handles either line
                    // ending and skips blank lines; Enum.Parse is case-sensitive, so the third
                    // field must match a Language member exactly.
                    countryList = reader.ReadToEnd().Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries)
                        .Select(line => line.Split('|'))
                        .Select(p => new SearchCountry { Name = p[0], Country = p[1], Language = (Language)Enum.Parse(typeof(Language), p[2]) })
                        .ToList();
                }
            }
            return countryList;
        }
    }
}
