using OpenQA.Selenium;
using OpenQA.Selenium.Support.UI;

namespace Driver
{
    public class NullWebElement : WebElement
    {
        public NullWebElement(IWebDriver parentDriver, string id)
            : base((WebDriver)parentDriver, id)
        {

        }

        /// <summary>
        /// The element argument is cast to WebDriver, which throws unless the passed object is one.
        /// </summary>
        public NullWebElement(IWebElement parentDriver, string id)
            : base((WebDriver)parentDriver, id)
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
