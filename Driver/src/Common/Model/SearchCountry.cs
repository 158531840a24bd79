/*
 * Search option models: a country with its language, the languages themselves, and a named social
 * site.
 */
namespace Common.Utils.Model
{
    public class SearchCountry
    {
        public string Name { get; set; }
        public string Country { get; set; }
        public Language Language { get; set; }

        /// <summary>
        /// Returns Name, the text list controls show for an item when no display member is set.
        /// </summary>
        public override string ToString() => Name;
    }

    public enum Language
    {
        English,
        German,
        Italian,
        Portuguese,
        French,
        Czech,
        Spanish,
        Japanese
    }

    public class SocialItem
    {
        public string Name { get; set; }
        public string Site { get; set; }

        public override string ToString() => Name;
    }
}
