// Stand-in for FirebaseAuthentication.net (Firebase.Auth), a sign-in service that is not served
// and is not rebuilt: it signs in whoever gives an e-mail and a password, and hands a token.
using System;
using System.Threading.Tasks;

namespace Firebase.Auth
{
    public class FirebaseAuthConfig
    {
        public string ApiKey { get; set; }
        public string AuthDomain { get; set; }
    }

    public class User
    {
        private readonly string token = Guid.NewGuid().ToString("N");

        public string Email { get; set; }

        public Task<string> GetIdTokenAsync()
        {
            return Task.FromResult(this.token);
        }
    }

    public class UserCredential
    {
        public User User { get; set; }
    }

    public class FirebaseAuthClient
    {
        public FirebaseAuthClient(FirebaseAuthConfig config)
        {
        }

        public Task<UserCredential> SignInWithEmailAndPasswordAsync(string email, string password)
        {
            if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
            {
                throw new ArgumentException("An e-mail and a password are needed to sign in.");
            }
            return Task.FromResult(new UserCredential { User = new User { Email = email } });
        }
    }
}
