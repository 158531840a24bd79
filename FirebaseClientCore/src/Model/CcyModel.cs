/*
 * Maps the purchase record from the remote key check onto properties, using the JSON names given
 * in the attributes. AuthService2 copies Item and UserName into a ProductModel and joins License,
 * ProductId, UserName and BuyDate into a serial string. ErrorResult maps an error number and a
 * description.
 */
using Newtonsoft.Json;

namespace Firebase.Client.Core.Model
{
    public class CcyModel
    {
        [JsonPropertyAttribute(PropertyName = "amount")]
        public string Amount { get; set; }

        [JsonPropertyAttribute(PropertyName = "sold_at")]
        public string BuyDate { get; set; }
        [JsonPropertyAttribute(PropertyName = "license")]
        public string License { get; set; }

        [JsonPropertyAttribute(PropertyName = "item")]
        public CcyItem Item { get; set; }

        [JsonPropertyAttribute(PropertyName = "buyer")]
        public string UserName { get; set; }

    }
    public class CcyItem
    {
        /// <summary>
        /// Compared in CheckAuth with the productId that the caller asked for.
        /// </summary>
        [JsonPropertyAttribute(PropertyName = "id")]
        public int ProductId { get; set; }
        [JsonPropertyAttribute(PropertyName = "name")]
        public string ProductName { get; set; }

    }

    public class ErrorResult
    {
        [JsonPropertyAttribute(PropertyName = "error")]
        public int Error { get; set; }
        [JsonPropertyAttribute(PropertyName = "description")]
        public string Description { get; set; }
    }
   
}
