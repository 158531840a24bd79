using OpenQA.Selenium;
using OpenQA.Selenium.Chrome;
using OpenQA.Selenium.Interactions;
using System;
using System.Collections.ObjectModel;
using System.IO;

namespace Driver
{
    /// <summary>
    /// Opens Chromium through chromedriver. Settings: CHROMIUM_PATH (default /usr/bin/chromium)
    /// and CHROMEDRIVER_DIR (default /usr/bin); without DISPLAY the browser runs headless.
    /// </summary>
    public class ExtractorBase
    {
        public IWebDriver Driver { get; }

        public ExtractorBase(string cacheName = null)
        {
            var service = ChromeDriverService.CreateDefaultService(Environment.GetEnvironmentVariable("CHROMEDRIVER_DIR") ?? "/usr/bin", "chromedriver");
            service.HideCommandPromptWindow = true;
            var options = new ChromeOptions { BinaryLocation = Environment.GetEnvironmentVariable("CHROMIUM_PATH") ?? "/usr/bin/chromium" };
            options.AddArguments("--no-sandbox", "--disable-gpu", "--no-first-run", "--disable-background-networking", "--disable-component-update", "--disable-sync", "--window-size=1280,900");
            if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("DISPLAY")))
            {
                options.AddArgument("--headless=new");
            }
            if (!string.IsNullOrEmpty(cacheName))
            {
                // A named profile keeps its cookies between runs.
                options.AddArgument("--user-data-dir=" + Path.Combine(Path.GetTempPath(), "chromium-" + cacheName));
            }
            this.Driver = new ChromeDriver(service, options);
        }

        public void Log(string message)
        {
            Console.WriteLine($"{DateTime.Now:HH:mm:ss} {message}");
        }

        /// <summary>
        /// Moves the pointer over the page, so that scripts waiting for a user set their cookies.
        /// </summary>
        public void CursorCookies()
        {
            var body = this.Driver.FindElement(By.TagName("body"));
            new Actions(this.Driver).MoveToElement(body).Perform();
        }

        public ReadOnlyCollection<Cookie> GetCookies()
        {
            return this.Driver.Manage().Cookies.AllCookies;
        }
    }
}
