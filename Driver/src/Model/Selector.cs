/*
 * Keeps the search page's locators as mutable public fields. They mix CSS selectors, XPath
 * expressions, plain element names, an id and two opaque token strings.
 */
namespace Driver.Model
{
    public class Selector
    {
        /// <summary>
        /// These two are plain name attribute values, not selectors, so they suit a lookup by name.
        /// </summary>
        public string SearchBoxName = "q";
        public string SearchBtnName = "btnK";
        public string SearchList1 = "div[role='list'] div[jsaction] a";
        public string ListLink = "//div[@role='list']//div[@jsaction]//a";
        public string ListContent = "//div[@role='list']//div[@jsaction]//a//div//div//div[1]//div[2]//div//div//div/span[1]";
        /// <summary>
        /// Narrower than SearchList1: an anchor counts only when its div also carries a data-bbox
        /// attribute.
        /// </summary>
        public string SearchList = "div[role='list'] div[jsaction][data-bbox] a";
        public string ItemHome = "button[aria-label='WebSite']";
        public string ItemName = "h1.DUwDvf";
        public string ItemAvatar = "canvas[role='img']";
        public string ItemAddress = "button[data-item-id='address']";
        public string ItemDescrption = "//div[@class='PYvSYb']";
        public string PageNum = "//*[@id='yDmH0d']/div[6]/c-wiz/div/div/div/div[1]/div[2]/div[1]/h2";
        public string PageNextBtnId = "pnnext";
        public string Recaptcha = "/html/body/div/div[2]/div/div[1]/div[1]/h1";
        public string RefusedButton = "/html/body/form/div[3]/div/div[7]/div[2]/div[2]/div/form/input[1]";
        /// <summary>
        /// These fixed literal tokens sit beside the locators but are not selectors.
        /// </summary>
        public string SearchEsvToken = "1a29e5e040108ea0";
        public string EventIdToken = "wT7aZ-yrEtqy5NoPnOi08A8";
    }
}
