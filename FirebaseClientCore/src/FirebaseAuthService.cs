/*
 * Signs in once with email and password and caches the credential in currentAuth, so later calls
 * only fetch an ID token from it.
 */
using Firebase.Auth;
using System;
using System.Threading.Tasks;

namespace Firebase.Client.Core
{
    public partial class FirebaseAuthService
    {
        public async Task<string> GetAuthToken()
        {
            // A sign-in that throws leaves currentAuth null, so the next call tries to sign in
            // again.
            if (currentAuth == null)
            {
                var client = new FirebaseAuthClient(authConfig);
                UserCredential userCredential = await EmailLgoin(client);
                currentAuth = userCredential;
            }
            return await currentAuth.User.GetIdTokenAsync();
        }

        private async Task<UserCredential> EmailLgoin(FirebaseAuthClient client)
        {
            return await client.SignInWithEmailAndPasswordAsync(email, password);
        }
    }
}
