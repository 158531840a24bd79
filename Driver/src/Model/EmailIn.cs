/*
 * Pairs an Id with a Url; both are plain settable strings.
 */
namespace Driver.Model
{
    public class EmailIn
    {
        public string Id { get; set; }
        public string Url { get; set; }
    }
}
