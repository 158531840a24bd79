/*
 * Holds a page's Url, Name, Tel, Email, Steps, Llm and Social text plus a CreateTime; CreateTime
 * is the only field that is not a string.
 */
namespace Driver.Model
{
    public class SocialModel
    {
        public string Url { get; set; }
        public string Name { get; set; }
        public string Tel { get; set; }
        public string Email { get; set; }
        public string Steps { get; set; }
        public System.DateTime CreateTime { get; set; }
        public string Llm { get; set; }
        public string Social { get; set; }
    }
}
