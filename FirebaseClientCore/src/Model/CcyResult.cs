/*
 * Result of CheckAuth. The flags and sometimes Message are set by the client, and Data comes from
 * the parsed reply.
 */
using Newtonsoft.Json;

namespace Firebase.Client.Core.Model
{
    public class CcyResult
    {
        public bool IsSuccess { get; set; }
        public bool IsRefund { get; set; }
        public string Message { get; set; }
        public CcyModel Data { get; set; }
    }
}
