/*
 * Links a remote purchase-code check to a Firebase store of ProductModel records. SetAuth asks
 * CcyService.CheckAuth about a code and, on success, posts a new record through the shared static
 * store. That record carries a serial string built from the returned purchase data. IsAuth runs
 * the same remote check and then looks the returned license up in the store. GenerateUniqueId
 * joins four hardware serials into one string. Both public methods treat a null from CheckAuth as
 * a failure to reach the server, although CheckAuth returns null whenever any step of its request
 * or parsing throws.
 */
using Firebase.Client.Core.Model;
using NUniqueHardwareID;
using System;
using System.Net.Http;
using System.Threading.Tasks;

namespace Firebase.Client.Core
{
    public class AuthService2
    {
        /// <summary>
        /// Shared by every call in the class and created with its own FirebaseAuthService the first
        /// time the class is used. Its node name is "Product", which FirebaseDataStore derives from
        /// ProductModel by removing "Model".
        /// </summary>
        private static FirebaseDataStore<ProductModel> firebase = new FirebaseDataStore<ProductModel>(new FirebaseAuthService());
        /// <summary>
        /// Item1 is true on all three return paths, and Item2 carries the text. A null lookup
        /// covers no match, more than one match and a failed query alike, so each of those reports
        /// the invalid-code text.
        /// </summary>
        private static async Task<Tuple<bool, string>> Check(string code, string uniqueId)
        {
            var models = await firebase.GetModelByCodeAsync(code);
            if (models != null)
            {
                if (models.SerialNumber == null)
                {
                    // check sold
                    return new Tuple<bool, string>(true, $"{models.ProductName} SOLD");
                }
                else
                {
                    // check serial code
                    return new Tuple<bool, string>(true, $"Serial code is un-matched.");
                }
            }
            else
            {
                return new Tuple<bool, string>(true, $"Invalid code: {code}");
            }
        }

        /// <summary>
        /// Copies the product name and id and the buyer from the remote purchase data, adds the
        /// serial and the entered code, and posts the record. A failed post comes back as IsSuccess
        /// false with Reason left null.
        /// </summary>
        private static async Task<AuthResult> AddModel(CcyModel model,string serialCode, string code)
        {
            var productModel = new ProductModel()
            {
                ProductName = model.Item.ProductName,
                ProductId = model.Item.ProductId,
                SerialNumber = serialCode,
                Code = code,
                UserName = model.UserName,
            };
            var result = await firebase.AddAsync(productModel);
            return new AuthResult()
            {
                IsSuccess = result,
            };
        }

        /// <summary>
        /// Reason is set only on the failure paths built here. When the post itself runs, only
        /// IsSuccess is filled.
        /// </summary>
        public static async Task<AuthResult> SetAuth(string code,int productId)
        {
            var uniqueId = GenerateUniqueId();

            var result = await CcyService.CheckAuth(code, productId);

            if (result != null)
            {
                if (result.IsSuccess)
                {
                    // Example: License "L1", ProductId 7, UserName "u" and BuyDate "d" give
                    // "L1-7-u-d". A null part leaves an empty slot between the dashes.
                    var serial = $"{result.Data.License}-{result.Data.Item.ProductId}-{result.Data.UserName}-{result.Data.BuyDate}";
                    // The record is posted only when exactly one record with this code already
                    // exists. Zero matches, duplicates or a failed lookup produce the invalid-code
                    // reason, which ends in a newline.
                    var ps = await firebase.GetModelByCodeAsync(code);
                    if (ps != null)
                    {
                        return await AddModel(result.Data, serial, code);
                    }
                    else
                    {
                        return new AuthResult()
                        {
                            IsSuccess = false,
                            Reason = $"Invalid code: {code}\n",
                        };
                    }
                }
                else
                {
                    return new AuthResult(){
                                IsSuccess = false,
                                Reason = result.Message, // we can use this for check is refund
                            };
                }
            }
            else
            {
                return new AuthResult()
                {
                    IsSuccess = false,
                    Reason = "Failed to connect server. Please check your inter-net connection.",
                };
            }
        }

        /// <summary>
        /// Item1 is true on every return. Item2 is the success flag or, for a rejected code, the
        /// refund flag. Item3 is the message. A null from CheckAuth surfaces as an exception
        /// instead of a tuple.
        /// </summary>
        public static async Task<Tuple<bool, bool, string>> IsAuth(int productId,string code)
        {
            try
            {
                var result = await CcyService.CheckAuth(code,productId);

                if (result != null)
                {
                    if (result.IsSuccess)
                    {
                        var uniqueId = GenerateUniqueId();
                        // The store is searched by the license from the remote reply, not by the
                        // code the caller entered. Because Check's Item1 is always true, the
                        // "Success" branch is taken whenever Check completes.
                        var check = await Check(result.Data.License, uniqueId);

                        if (check.Item1 == true)
                        {
                            return new Tuple<bool, bool, string>(true, true, "Success");
                        }
                        else
                        {
                            return new Tuple<bool, bool, string>(true, false, $"{check.Item2}");
                        }
                    }
                    else
                    {
                        // Here Item2 is IsRefund, so the caller sees true only when CcyService
                        // matched its refund page.
                        return new Tuple<bool, bool, string>(true, result.IsRefund, result.Message);
                    }
                }
                else
                {
                    // Rethrown unchanged by the catch below, so callers must handle this exception
                    // themselves.
                    throw new Exception("Fail to connect server");
                }
            }
            catch (Exception)
            {
                throw;
            }
           
        }
        /// <summary>
        /// Example layout: "bios - cpu - disk - mac", with the hardware info read once and passed
        /// to each of the four getters.
        /// </summary>
        public static string GenerateUniqueId()
        {
            var x = UniqueHardwareClass.GetHardWareInfo();
            return $"{UniqueHardwareClass.GetBiosSerialNumber(x)} - {UniqueHardwareClass.GetCpuSerialNumber(x)} - {UniqueHardwareClass.GetHardDriveSerialNumber(x)} - {UniqueHardwareClass.GetMacSerialNumber(x)}";
        }
    }
}
