/*
 * Pairs an Id with an Email; both are plain settable strings.
 */
namespace Driver.Model
{
    public class EmailOut
    {
        public string Id { get; set; }
        public string Email { get; set; }
    }
}
