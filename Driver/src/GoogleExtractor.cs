using Common.Utils.Model;
using Driver.Enums;
using Driver.Model;
using OpenQA.Selenium;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Driver
{
    /// <summary>
    /// Searches the engine in the browser and takes the e-mail addresses from the pages it lists.
    /// Setting: GOOGLE_URL, the engine's home page (default https://www.google.com).
    /// </summary>
    public class GoogleExtractor : ExtractorBase
    {
        protected Selector selector = new Selector();

        public GoogleExtractor(string cacheName = null) : base(cacheName)
        {
        }

        protected virtual string HomeUrl => Environment.GetEnvironmentVariable("GOOGLE_URL") ?? "https://www.google.com";

        protected virtual string ResultLink => "//div[@id='search']//a[h3]";

        protected virtual string NextPage => "#" + this.selector.PageNextBtnId;

        /// <summary>
        /// Types the query into the engine's search box and gathers the result links of every page;
        /// when it gathers none, it quits the browser.
        /// </summary>
        public virtual List<string> GetUrlList(string query)
        {
            var urls = new List<string>();
            try
            {
                this.Driver.Url = this.HomeUrl;
                var box = this.Driver.FindElement(By.Name(this.selector.SearchBoxName));
                box.SendKeys(query);
                box.Submit();
                while (true)
                {
                    this.Driver.GmWaitToElementExist(this.ResultLink, 3);
                    urls.AddRange(this.Driver.FindElements(this.ResultLink.ToBy()).Select(a => a.GetAttribute("href")).Where(u => !urls.Contains(u)));
                    var next = this.Driver.FindElements(this.NextPage.ToBy()).FirstOrDefault();
                    if (next == null)
                    {
                        break;
                    }
                    this.Driver.Url = next.GetAttribute("href");
                }
            }
            catch (Exception ex)
            {
                this.Log($"GetUrlList exception ! errMsg:{ex.Message}");
            }
            if (urls.Count == 0)
            {
                // No run follows to quit the browser, and a named profile stays locked while it is open.
                this.Driver.Quit();
            }
            return urls;
        }

        public Task<List<string>> ExtractPerson(List<string> urlList, Action<int> acitonNum, Action<SocialModel> aciton, Func<int, CancellationToken, Task> acitonWait, Func<int, CancellationToken, Task> acitonCheck, CancellationToken token)
        {
            return this.ExtractBusiness(urlList, int.MaxValue, acitonNum, aciton, acitonWait, acitonCheck, token);
        }

        /// <summary>
        /// Visits the links until maxNum addresses are found or the token is cancelled, handing
        /// each new address to aciton and awaiting acitonWait after each page (acitonCheck while a
        /// page shows a captcha); the browser is quit at the end.
        /// </summary>
        public async Task<List<string>> ExtractBusiness(List<string> urlList, int maxNum, Action<int> acitonNum, Action<SocialModel> aciton, Func<int, CancellationToken, Task> acitonWait, Func<int, CancellationToken, Task> acitonCheck, CancellationToken token)
        {
            var emails = new List<string>();
            try
            {
                for (int i = 0; i < urlList.Count && emails.Count < maxNum && !token.IsCancellationRequested; i++)
                {
                    this.Driver.Url = urlList[i];
                    while (this.Driver.FindElements(By.XPath(this.selector.Recaptcha)).Count > 0 && !token.IsCancellationRequested)
                    {
                        await acitonCheck(1, token);
                    }
                    var title = this.Driver.Title;
                    foreach (var email in Regex.GetEmail(this.Driver.PageSource).Where(e => !emails.Contains(e)).Take(maxNum - emails.Count))
                    {
                        emails.Add(email);
                        aciton?.Invoke(new SocialModel { Url = urlList[i], Name = title, Email = email, Llm = title, Social = new Uri(urlList[i]).Host });
                    }
                    acitonNum?.Invoke(i + 1);
                    await acitonWait(1, token);
                }
            }
            catch (Exception ex)
            {
                this.Log($"Extract exception ! errMsg:{ex.Message}");
            }
            finally
            {
                this.Driver.Quit();
            }
            return emails;
        }
    }

    /// <summary>
    /// Bing's result markup. Setting: BING_URL, the engine's home page (default https://www.bing.com).
    /// </summary>
    public class BingExtractor : GoogleExtractor
    {
        public BingExtractor(string cacheName = null) : base(cacheName)
        {
        }

        protected override string HomeUrl => Environment.GetEnvironmentVariable("BING_URL") ?? "https://www.bing.com";

        protected override string ResultLink => "//li[@class='b_algo']//h2/a";

        protected override string NextPage => "a.sb_pagN";
    }

    public class DriverExtractor
    {
        private readonly string cacheName;

        public DriverExtractor(string cacheName = null)
        {
            this.cacheName = cacheName;
        }

        /// <summary>
        /// A new extractor for the engine at each call, since a run quits its browser.
        /// </summary>
        public GoogleExtractor GetExtractor(SearchEngine engine)
        {
            return engine == SearchEngine.Bing ? new BingExtractor(this.cacheName) : new GoogleExtractor(this.cacheName);
        }
    }
}
