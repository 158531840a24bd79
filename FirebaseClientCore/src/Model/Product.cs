/*
 * Pairs a database key with the ProductModel record stored under it.
 */
namespace Firebase.Client.Core.Model
{
    public class Product
    {
        public string Key { get; set; }
        public ProductModel Data { get; set; }
    }
}
