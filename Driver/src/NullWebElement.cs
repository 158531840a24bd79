/*
 * A WebElement that answers like an absent element: empty Text, empty attributes and Displayed
 * always false. Code that checks Displayed or reads text therefore sees nothing, and these members
 * never reach the browser.
 */
using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;

namespace Driver
{
    public class NullWebElement : WebElement
    {
        /// <summary>
        /// The cast throws InvalidCastException if the driver is not a WebDriver.
        /// </summary>
        public NullWebElement(IWebDriver parentDriver, string id)
            : base((WebDriver)parentDriver, id)
        {

        }

        /// <summary>
        /// Takes the driver that the element argument belongs to.
        /// </summary>
        public NullWebElement(IWebElement parentElement, string id)
            : base((WebDriver)((IWrapsDriver)parentElement).WrappedDriver, id)
        {

        }

        public override string Text
        {
            get
            {
                return string.Empty;
            }
        }

        public override bool Displayed
        {
            get
            {
                return false;
            }
        }

        public override string GetAttribute(string attributeName)
        {
            return string.Empty;
        }
    }

}
