/*
 * Holds one place's details as settable strings. Rating, Reviews, Longitude and Latitude are text
 * too, so any numeric use needs parsing first and can fail on malformed values.
 */
namespace Driver.Model
{
    public class CustomInfo
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Rating { get; set; }
        public string Longitude { get; set; }
        public string Latitude { get; set; }
        public string Phone { get; set; }
        public string Email { get; set; }
        public string Reviews { get; set; }
        public string Address { get; set; }
        public string WebSite { get; set; }
        public string PlusCode { get; set; }
        public string Category { get; set; }
        public string OpenTime { get; set; }
    }
}
