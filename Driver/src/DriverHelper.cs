using HtmlAgilityPack;
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Text.RegularExpressions;

namespace Driver
{
    /// <summary>
    /// A selector starting with "/" is XPath, any other CSS.
    /// </summary>
    public static class DriverHelper
    {
        public static By ToBy(this string selector)
        {
            return selector.StartsWith("/") ? By.XPath(selector) : By.CssSelector(selector);
        }

        /// <summary>
        /// The first element matching the selector within wait seconds, or null.
        /// </summary>
        public static IWebElement GmWaitToElementExist(this IWebDriver driver, string selector, int wait = 10)
        {
            try
            {
                var waiter = new WebDriverWait(driver, TimeSpan.FromSeconds(wait));
                return waiter.Until(d => d.FindElements(selector.ToBy()).FirstOrDefault());
            }
            catch (WebDriverTimeoutException)
            {
                return null;
            }
        }

        /// <summary>
        /// Every element matching the selector once one appears within wait seconds; empty if none does.
        /// </summary>
        public static ReadOnlyCollection<IWebElement> GmWaitToList(this IWebDriver driver, string selector, int wait = 10)
        {
            driver.GmWaitToElementExist(selector, wait);
            return driver.FindElements(selector.ToBy());
        }

        public static void ScrollToEle(this IWebDriver driver, IWebElement element)
        {
            ((IJavaScriptExecutor)driver).ExecuteScript("arguments[0].scrollTop = arguments[0].scrollHeight;", element);
        }

        /// <summary>
        /// The element's aria-label, or its text when it has none.
        /// </summary>
        public static string GetValue(this string selector, IWebElement element)
        {
            if (element == null)
            {
                return string.Empty;
            }
            var label = element.GetAttribute("aria-label");
            return string.IsNullOrEmpty(label) ? element.Text : label;
        }

        /// <summary>
        /// The first match's link, or its text; empty when nothing matches. HtmlAgilityPack reads
        /// XPath, so a CSS selector of the form tag[attr='v'] or tag[attr*='v'] is read as its XPath.
        /// </summary>
        public static string GetValue(this string selector, HtmlDocument doc)
        {
            var css = Regex.Match(selector, @"^(\w*)\[([\w-]+)(\*?)=['""](.*)['""]\]$");
            var tag = css.Groups[1].Value == "" ? "*" : css.Groups[1].Value;
            var test = css.Groups[3].Value == "*" ? $"contains(@{css.Groups[2].Value},'{css.Groups[4].Value}')" : $"@{css.Groups[2].Value}='{css.Groups[4].Value}'";
            var xpath = css.Success ? $"//{tag}[{test}]" : selector;
            var node = doc.DocumentNode.SelectSingleNode(xpath);
            if (node == null)
            {
                return string.Empty;
            }
            return node.GetAttributeValue("href", null) ?? HtmlEntity.DeEntitize(node.InnerText).Trim();
        }
    }
}
