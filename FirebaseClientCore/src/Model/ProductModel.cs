/*
 * A plain record of one product: serial number, name, numeric id, code and user name.
 */
namespace Firebase.Client.Core.Model
{
    public class ProductModel
    {
        public string SerialNumber { get; set; }
        public string ProductName { get; set; }
        public int ProductId { get; set; }
        public string Code { get; set; }
        public string UserName { get; set; }
    }
}
