/*
 * Result of SetAuth: a success flag and, on failure, a reason text.
 */
namespace Firebase.Client.Core.Model
{
    public class AuthResult
    {
        public bool IsSuccess { get; set; }
        public string Reason { get; set; }
    }
}
