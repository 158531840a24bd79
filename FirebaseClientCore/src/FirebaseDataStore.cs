/*
 * Wraps one Firebase Realtime Database node per model type and authenticates each request with a
 * token from FirebaseAuthService. Its post and its lookup by Code report failure as false or null
 * instead of throwing.
 */
using Firebase.Database;
using Firebase.Database.Query;
using System;
using System.Linq;
using System.Threading.Tasks;

namespace Firebase.Client.Core
{
    public class FirebaseDataStore<T>
        where T : class
    {
        private readonly ChildQuery _query;

        public FirebaseDataStore(FirebaseAuthService authService)
        {
            // Example: for ProductModel the node is "Product". Every occurrence of "Model" in the
            // type name is removed.
            var node = typeof(T).Name.Replace("Model", "");
            var dbUrl = AesUtil.Decrypt("ENCRYPTED_DATABASE_URL");
            var options = new FirebaseOptions
            {
                AuthTokenAsyncFactory = async () => await authService.GetAuthToken()
            };
            _query = new FirebaseClient(dbUrl, options).Child(node);
        }

        public async Task<bool> AddAsync(T item)
        {
            try
            {
                await _query.PostAsync(item);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public async Task<T> GetModelByCodeAsync(string code)
        {
            try
            {
                // LimitToFirst(2) lets Single tell a unique match from duplicates. Zero or two
                // matches, a timeout after 30 seconds, or any other error all return null.
                return (await _query
                    .OrderBy("Code")
                    .EqualTo(code)
                    .LimitToFirst(2)
                    .OnceAsync<T>(TimeSpan.FromSeconds(30)))
                    .Single().Object;
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
