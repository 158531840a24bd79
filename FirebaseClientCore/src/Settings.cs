using Firebase.Auth;
using System;

namespace Firebase.Client.Core
{
    // Settings come from the environment: CCY_API_KEY, FIREBASE_API_KEY, FIREBASE_AUTH_DOMAIN,
    // FIREBASE_EMAIL, FIREBASE_PASSWORD, and the database folder ENCRYPTED_DATABASE_URL.
    public partial class CcyService
    {
        private static readonly string API_KEY = Environment.GetEnvironmentVariable("CCY_API_KEY") ?? "";
    }

    public partial class CcyService2
    {
        private static readonly string API_KEY = Environment.GetEnvironmentVariable("CCY_API_KEY") ?? "";
    }

    public partial class FirebaseAuthService
    {
        private UserCredential currentAuth;
        private readonly FirebaseAuthConfig authConfig = new FirebaseAuthConfig
        {
            ApiKey = Environment.GetEnvironmentVariable("FIREBASE_API_KEY"),
            AuthDomain = Environment.GetEnvironmentVariable("FIREBASE_AUTH_DOMAIN"),
        };
        private readonly string email = Environment.GetEnvironmentVariable("FIREBASE_EMAIL");
        private readonly string password = Environment.GetEnvironmentVariable("FIREBASE_PASSWORD");
    }

    /// <summary>
    /// Stand-in: the address it is given is hidden, and nothing is decrypted here. It returns the
    /// setting that its argument names.
    /// </summary>
    public static class AesUtil
    {
        public static string Decrypt(string name)
        {
            return Environment.GetEnvironmentVariable(name);
        }
    }
}
