/*
 * Holds the main form's fixed label keys and values read once per form instance: the assembly
 * version and title, and two entries from appSettings.
 */
using System.Configuration;
using System.Reflection;

namespace AllInOneEmail
{
    public partial class FrmMain
    {
        private readonly string url_email = "Emails: ";
        private readonly string url_key = "URL";
        private readonly string email_key = "Email";
        private readonly string version = Assembly.GetExecutingAssembly().GetName().Version.ToString();
        /// <summary>
        /// Null when the assembly has no title attribute; a missing appSettings key below likewise
        /// gives null.
        /// </summary>
        private readonly string title = Assembly.GetExecutingAssembly().GetCustomAttribute<AssemblyTitleAttribute>()?.Title;
        private readonly string SuperSite = ConfigurationManager.AppSettings["SuperSite"];
        private readonly string SuperWeb = ConfigurationManager.AppSettings["SuperWeb"];
    }
}
