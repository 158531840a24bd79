namespace Driver.Model
{
    /// <summary>
    /// Holds the contact details found on one website.
    /// </summary>
    public class SocialModel
    {
        public string Url { get; set; }
        public string Name { get; set; }
        public string Tel { get; set; }
        public string Email { get; set; }
    }
}
