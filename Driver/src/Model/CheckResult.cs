/*
 * Holds an update flag, which defaults to false, plus a message and a version string.
 */
namespace Driver.Model
{
    public class CheckResult
    {
        public bool IsUpdate { get; set; }

        public string Message { get; set; }
        
        public string Version { get; set; }

        public CheckResult() 
        {
            this.IsUpdate = false;
        }
    }
}
