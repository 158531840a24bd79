/*
 * Drives a browser through map search result pages and turns each listed place into a CustomInfo
 * passed to a caller callback. BuildUrl turns keywords into search URLs. ExtractAll opens each
 * URL, refreshes cookies, then scrolls the result list until it stops growing and clicks each item
 * in turn. ExtractDetail reads the opened detail panel from a parsed HTML snapshot and takes
 * coordinates from the page URL. Total is shared across all URLs and caps the overall count at
 * maxNum, and the driver is quit when ExtractAll ends.
 */
using Common.Utils;
using Driver.Model;
using HtmlAgilityPack;
using OpenQA.Selenium;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using System.Threading.Tasks;

namespace Driver
{
    /// <summary>
    /// https://www.google.com/maps/search/restaurant/@37.5738726,126.9114891,11z
    /// </summary>
    public class MapExtractor : ExtractorBase
    {
        /// <summary>
        /// Counts the places handed to the callback. Nothing here resets it between URLs or calls,
        /// so maxNum bounds the running total of this instance.
        /// </summary>
        public int Total { get; set; } = 0;
        private readonly string _url = "https://www.google.com/maps/search";

        private Random random = new Random();
        private GmSelector selector = new GmSelector();

        public MapExtractor(string cacheName = null) : base(cacheName)
        {
        }

        /// <summary>
        /// If CursorCookies leaves fewer than four cookies, the page is reloaded once, and nothing
        /// checks the cookies again afterwards.
        /// </summary>
        private void RefreshCookie()
        {
            this.CursorCookies();
            var dynamicCookies = this.GetCookies();
            if (dynamicCookies.Count < 4)
            {
                this.Driver.Navigate().Refresh();
            }
        }

        /// <summary>
        /// Each parsed keyword has its digits removed and must then split on '#' into exactly two
        /// parts, or it is skipped. Only the first part is formatted with langCode and appended to
        /// the base path. For example "cafe1#2" becomes "cafe#", which gives parts "cafe" and "",
        /// so "cafe" is formatted and used.
        /// </summary>
        public List<string> BuildUrl(List<string> keyword, string langCode)
        {
            var searchKeys = keyword.ParseKeyWords();
            var list = new List<string>();
            foreach (var word in searchKeys)
            {
                var remove = Regex.Replace(word, @"(\d+)", "");
                var splits = remove.Split('#');
                if (splits.Length != 2)
                {
                    continue;
                }

                var code = splits[0].StringTemplateFormat(langCode: langCode);
                list.Add($"{this._url}/{code}");
            }

            return list;
        }

        /// <param name="acScroll">滚动消息</param>
        public async Task ExtractAll(List<string> urlList, Action<bool, int> acScroll, Action<CustomInfo> action, int delay, bool isEmail, int maxNum, CancellationToken cancel = default)
        {
            // An exception thrown outside ExtractData, such as during navigation or the cookie
            // refresh, ends the loop for all remaining URLs. ExtractData catches its own
            // exceptions.
            try
            {
                foreach (var url in urlList)
                {
                    if (cancel.IsCancellationRequested)
                    {
                        break;
                    }

                    this.Driver.Url = url;
                    this.RefreshCookie();
                    await this.ExtractData(acScroll, action, delay, isEmail, maxNum, cancel);
                }
            }
            catch (Exception ex)
            {
                this.Log($"ExtractData exception ! errMsg:{ex.Message}");
            }
            finally
            {
                // Ends the browser session on every exit path, including cancellation.
                this.Driver.Quit();
            }
        }

        /// <param name="delay">延迟时长</param>
        private async Task ExtractData(Action<bool, int> acScroll, Action<CustomInfo> action, int delay, bool isEmail, int maxNum, CancellationToken token = default)
        {
            // A failure while scrolling or extracting is logged and followed by a pause of delay
            // seconds before the next URL. This includes a cancelled token-aware delay.
            try
            { 
                await this.RepeatScrollLoad(acScroll, token);
                await ExtractCurrentListItem(action, delay, isEmail, token: token, maxNum: maxNum);
            }
            catch (Exception ex)
            {
                this.Log($"ExtractData exception ! errMsg:{ex.Message}");
                await Task.Delay(delay * 1000);
            }
        }

        /// <summary>
        /// 重复滚动加载数据 //*[@id="QA0Szd"]/div/div/div[1]/div[3]
        /// </summary>
        private async Task RepeatScrollLoad(Action<bool, int> acScroll, CancellationToken token = default)
        {
            // Scrolls until the bottom banner is shown, the token is cancelled, or a scroll loads no
            // further item, which ends a list whose banner never appears.
            var loaded = -1;
            while (!this.IsExistBottom() && !token.IsCancellationRequested)
            {
                IWebElement scrollContaner = this.Driver.GmWaitToElementExist(this.selector.ScrollContainer);
                // Re-reads Displayed on the same element every two seconds and reports (false, 0)
                // while the list is hidden. Cancelling the token makes the delay throw.
                while (!scrollContaner.Displayed)
                {
                    acScroll?.Invoke(false, 0);
                    await Task.Delay(2 * 1000, token);
                }
                var count = this.Driver.FindElements(this.selector.ItemList.ToBy()).Count;
                // loaded starts at -1, so the first pass never stops here. If a later pass sees an
                // unchanged count, e.g. 20 then 20, the last scroll added nothing.
                if (count == loaded)
                {
                    break;
                }
                loaded = count;
                // (true, 1) reports one scroll step; the (true, 2) after the loop reports that
                // loading finished.
                acScroll?.Invoke(true, 1);
                this.Driver.ScrollToEle(scrollContaner);
            }
            acScroll?.Invoke(true, 2);
        }

        /// <summary>
        /// 是否存在底部 //*[@id="QA0Szd"]/div/div/div[1]/div[3]/div[1]/div[7]
        /// </summary>
        private bool IsExistBottom(int wait = 2)
        {
            IWebElement bottomElement = this.Driver.GmWaitToElementExist(this.selector.RecoomendBanner, wait);
            // A missing element or a hidden one counts as no bottom, so scrolling goes on.
            if (bottomElement == null || !bottomElement.Displayed)
            {
                return false;
            }

            return true;
        }

        private async Task ExtractCurrentListItem(Action<CustomInfo> action, int dealy = 2, bool isExtractEmail = false, bool isExtractImg = false, CancellationToken token = default, int maxNum = int.MaxValue)
        {
           
           // The list is captured once after scrolling; items loaded later are not visited. It
           // stops once Total reaches maxNum, so ExtractAll hands on at most maxNum places.
           var items = this.Driver.GmWaitToList(this.selector.ItemList);
           for (int i = 0; i < items.Count && this.Total < maxNum; i++)
           {
                if (token.IsCancellationRequested)
                {
                    break;
                }

                // Waits a random time from half of dealy seconds up to just under dealy seconds,
                // e.g. dealy 2 gives 1000 to 1999 ms. A dealy of 0 gives no pause.
                await Task.Delay(random.Next((dealy * 1000 / 2), dealy * 1000), token);
                items[i].Click();
                this.Log($"ExtractListItem {i} ok!");

                // Reads the panel the click opened. A null result is skipped and does not count
                // toward maxNum.
                var detailInfo = this.ExtractDetail(isExtractEmail, isExtractImg);
                if (detailInfo == null)
                {
                    Log($"ExtractListItemDetail {i} count 0 ");
                    continue;
                }
                this.Total++;
                action?.Invoke(detailInfo);
           }
        }

        public CustomInfo ExtractDetail(bool isExtractEmail = false, bool isExtractImg = false)
        {
            try
            {
                var detailPanelArea = this.Driver.GmWaitToElementExist(this.selector.DetailPanelArea);
                var title = this.selector.DetailPanelArea.GetValue(detailPanelArea);
                Log($"detailPanel element title:{title} is ok!");
                if (string.IsNullOrEmpty(title))
                {
                    Log($"detailPanel element title is null");
                    return null;
                }

                // The remaining fields are read from a parsed copy of the panel's outer HTML, so
                // they show the panel as it was at this moment.
                var webHtml = detailPanelArea.GetAttribute("outerHTML");
                var doc = new HtmlDocument();
                doc.LoadHtml(webHtml);

                string address = this.selector.DetailAddress.GetValue(doc);
                Log($"detailPanel element item _address:{address} is ok!");
                string phone = this.selector.DetailPhone.GetValue(doc);
                Log($"detailPanel element item contact:{phone} is ok!");
                string category = this.selector.DetailCategory.GetValue(doc);
                Log($"detailPanel element item category:{category} is ok!");


                string website = this.selector.DetailWebsite.GetValue(doc);
                Log($"detailPanel element item website:{website} is ok!");

                string openTime = this.selector.DetailOpenTime.GetValue(doc);
                Log($"detailPanel element item openTime:{openTime} is ok!");
                string longitude="", latitude="";
                // A title containing 结果 leaves both coordinates empty. Any other title takes them
                // from the current page URL.
                if (!title.Contains("结果"))
                {
                    string[] points = this.ExtractLat();
                    latitude = points[0];
                    longitude = points[1];
                }
                Log($"detailPanel element  longitude:{longitude}.latitude{latitude} is ok!");
                return new CustomInfo
                {
                    Name = title,
                    Address = address,
                    WebSite = website,
                    Phone = phone,
                    Latitude = latitude,
                    Longitude = longitude,
                    Category = category,
                    OpenTime=openTime
                };
            }
            catch (Exception ex)
            {
                // Any failure returns null, and ExtractCurrentListItem skips that item.
                Log(ex.Message);
            }
           
            return null;
        }

        private string[] ExtractLat()
        {
            var atStr = this.ExtractStr(this.Driver.Url, "@", "z");
            if (atStr.Contains(","))
            {
                var points = atStr.Split(',');
                var numbers = points.Where(s => double.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out _)).ToArray();
                if (numbers.Length < points.Length)
                {
                    return new string[] {"",""};
                }

                if (points.Length == 3)
                {
                    return new string[] { points[0], points[1] };
                }
            }
            return new string[] { "", "" };
        }

        /// <summary>
        /// Returns "-4" for an empty marker, "-1" when startstr is absent and "-2" when no endstr
        /// follows it. Otherwise the text starts after startstr, and its length subtracts
        /// endstr.Length. With "@" at index 10 and "z" at 26 around "37.57,126.91,11", the length
        /// is 26-10-1 = 15.
        /// </summary>
        private string ExtractStr(string sourse, string startstr, string endstr)
        {
            if (string.IsNullOrEmpty(startstr) || string.IsNullOrEmpty(endstr))
                return "-4";

            var startIndex = sourse.IndexOf(startstr);
            if (startIndex < 0)
                return "-1";

            var endIndex = sourse.IndexOf(endstr,startIndex);
            if (endIndex < startIndex)
                return "-2";

            return sourse.Substring(startIndex + startstr.Length, endIndex - startIndex- endstr.Length);
        }
    }

  
}
