using Firebase.Client.Core;
using Firebase.Client.Core.Model;
using System;
using System.IO;
using Xunit;

namespace Tests
{
    public class LicenceTests
    {
        [Fact]
        public void ActivationAndCheckRefuseWithoutTheKeyShop()
        {
            var result = AuthService2.SetAuth("CODE-1", 1).Result;
            Assert.False(result.IsSuccess);
            Assert.Equal("Failed to connect server. Please check your inter-net connection.", result.Reason);

            // IsAuth fails inside its task, so Wait wraps the error in an AggregateException and
            // the message is read from InnerException.
            var error = Assert.Throws<AggregateException>(() => AuthService2.IsAuth(1, "CODE-1").Wait());
            Assert.Equal("Fail to connect server", error.InnerException.Message);
        }

        [Fact]
        public void UniqueIdIsStableAndHasFourParts()
        {
            var id = AuthService2.GenerateUniqueId();
            Assert.Equal(id, AuthService2.GenerateUniqueId());
            Assert.Equal(4, id.Split(new[] { " - " }, StringSplitOptions.None).Length);
        }

        private static FirebaseDataStore<ProductModel> Store(string folder, string email)
        {
            // The variables are set before the services are built, because FirebaseAuthService
            // reads its e-mail and password from the environment as it is constructed; a null
            // e-mail also leaves the password null.
            Environment.SetEnvironmentVariable("ENCRYPTED_DATABASE_URL", folder);
            Environment.SetEnvironmentVariable("FIREBASE_EMAIL", email);
            Environment.SetEnvironmentVariable("FIREBASE_PASSWORD", email == null ? null : "secret");
            return new FirebaseDataStore<ProductModel>(new FirebaseAuthService());
        }

        [Fact]
        public void StoreAddsProductsAndFindsOneByItsCode()
        {
            // A fresh folder per test keeps one run's Product.json out of another.
            var folder = Path.Combine(Path.GetTempPath(), "store-" + Guid.NewGuid().ToString("N"));
            var store = Store(folder, "shop@example.com");
            Assert.True(store.AddAsync(new ProductModel { Code = "A-1", ProductName = "One", ProductId = 1 }).Result);
            Assert.True(store.AddAsync(new ProductModel { Code = "B-2", ProductName = "Two", ProductId = 2, SerialNumber = "S2" }).Result);

            var found = store.GetModelByCodeAsync("B-2").Result;
            Assert.Equal("Two", found.ProductName);
            Assert.Equal("S2", found.SerialNumber);
            Assert.Null(store.GetModelByCodeAsync("C-3").Result);
            Assert.True(File.Exists(Path.Combine(folder, "Product.json")));

            // A code held twice is no single product.
            Assert.True(store.AddAsync(new ProductModel { Code = "A-1", ProductName = "Again" }).Result);
            Assert.Null(store.GetModelByCodeAsync("A-1").Result);
        }

        [Fact]
        public void StoreRefusesWithoutSignIn()
        {
            var folder = Path.Combine(Path.GetTempPath(), "store-" + Guid.NewGuid().ToString("N"));
            var store = Store(folder, null);
            Assert.False(store.AddAsync(new ProductModel { Code = "A-1" }).Result);
            Assert.Null(store.GetModelByCodeAsync("A-1").Result);
        }
    }
}
