// Small replacement for FirebaseDatabase.net (Firebase.Database), a hosted database that is not
// served: the client's address is a local folder, and each node is kept there as one JSON file
// of key -> object.
using Firebase.Database.Query;
using Newtonsoft.Json.Linq;
using System;
using System.Threading.Tasks;

namespace Firebase.Database
{
    public class FirebaseOptions
    {
        /// <summary>
        /// Asked for a token before each call.
        /// </summary>
        public Func<Task<string>> AuthTokenAsyncFactory { get; set; }
    }

    public class FirebaseObject<T>
    {
        public string Key { get; set; }
        public T Object { get; set; }
    }

    public class FirebaseClient
    {
        internal readonly string Folder;
        internal readonly FirebaseOptions Options;

        public FirebaseClient(string baseUrl, FirebaseOptions options)
        {
            // The address is kept as a local folder path and files are written there, unlike the
            // real client, which sends HTTP requests to that address.
            this.Folder = baseUrl;
            this.Options = options;
        }

        public ChildQuery Child(string name)
        {
            return new ChildQuery(this, name);
        }
    }
}

namespace Firebase.Database.Query
{
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    public class ChildQuery
    {
        private readonly FirebaseClient client;
        private readonly string name;

        internal ChildQuery(FirebaseClient client, string name)
        {
            this.client = client;
            this.name = name;
        }

        private string File => Path.Combine(this.client.Folder, this.name + ".json");

        internal async Task<JObject> ReadAsync()
        {
            if (this.client.Options?.AuthTokenAsyncFactory != null && string.IsNullOrEmpty(await this.client.Options.AuthTokenAsyncFactory()))
            {
                throw new UnauthorizedAccessException("No token.");
            }
            return System.IO.File.Exists(this.File) ? JObject.Parse(System.IO.File.ReadAllText(this.File)) : new JObject();
        }

        public async Task<FirebaseObject<T>> PostAsync<T>(T item)
        {
            var node = await this.ReadAsync();
            var key = "-" + DateTime.UtcNow.Ticks.ToString("x") + Guid.NewGuid().ToString("N").Substring(0, 8);
            node[key] = JToken.FromObject(item);
            Directory.CreateDirectory(this.client.Folder);
            System.IO.File.WriteAllText(this.File, node.ToString());
            return new FirebaseObject<T> { Key = key, Object = item };
        }

        public FilterQuery OrderBy(string child)
        {
            return new FilterQuery(this, child);
        }
    }

    public class FilterQuery
    {
        private readonly ChildQuery query;
        private readonly string child;
        private string value;
        private int limit = int.MaxValue;

        internal FilterQuery(ChildQuery query, string child)
        {
            this.query = query;
            this.child = child;
        }

        public FilterQuery EqualTo(string value)
        {
            this.value = value;
            return this;
        }

        public FilterQuery LimitToFirst(int count)
        {
            this.limit = count;
            return this;
        }

        /// <summary>
        /// The node's objects whose child equals the value, in key order, at most the limit.
        /// </summary>
        public async Task<IReadOnlyCollection<FirebaseObject<T>>> OnceAsync<T>(TimeSpan timeout = default)
        {
            // The whole node file is read here and filtered, ordered and limited in memory, and
            // the timeout is not used, unlike the real client, which asks the server to filter.
            var node = await this.query.ReadAsync();
            return node.Properties().OrderBy(p => p.Name, StringComparer.Ordinal)
                .Where(p => (string)p.Value[this.child] == this.value)
                .Take(this.limit)
                .Select(p => new FirebaseObject<T> { Key = p.Name, Object = p.Value.ToObject<T>() })
                .ToList();
        }
    }
}
