/*
 * Holds the locator strings for a map search page as public instance fields, so each instance's
 * values can be replaced. Values that begin with a slash are XPath and the rest are CSS selectors,
 * so each must go to the matching kind of lookup.
 */
namespace Driver.Model
{
    public class GmSelector
    {
        /// <summary>
        /// Absolute XPath from the page root: any change in the nesting above the target stops it
        /// matching, as with DetailTitle, DetailBtnMore, WebSite and ListNContent.
        /// </summary>
        public string RefusedButton = "/html/body/form/div[3]/div/div[7]/div[2]/div[2]/div/form/input[1]";
        public string Search = "#searchboxinput";
        public string ResultLink = "//a[@class='hfpxzc']";
        public string ResultList = "//div[contains(@aria-label,'Results')]";
        /// <summary>
        /// Matches the results list only while its inline style contains display: none.
        /// </summary>
        public string ResultListHide = "//div[contains(@aria-label,'Results') and contains(@style,'display: none;')]";
        public string ProviousPage = "//button[@aria-label='Previous page']";
        public string ResultPagination = "//button[contains(@aria-label,'Page ')]";
        public string BackButton = "button[jsaction='pane.header.back;keydown:pane.header.back']";
        public string NextPage = "//button[@aria-label='Next page' and @disabled]";
        public string DetailList = "div[data-tooltip='Copy address']";
        public string DetailTitle = "/html/body/div[2]/div[3]/div[8]/div[9]/div/div/div[1]/div[2]/div/div[1]/div/div/div[1]/h1/span[1]";
        /// <summary>
        /// DetailRating, DetailReview, DetailCategory and DetailDetail share this one selector, so
        /// the selector alone does not tell them apart.
        /// </summary>
        public string DetailRating = "div[jslog*='track:click']";
        public string DetailReview = "div[jslog*='track:click']";
        public string DetailCategory = "div[jslog*='track:click']";
        public string DetailDetail = "div[jslog*='track:click']";
        public string DetailBtnMore = "/html/body/div[2]/div[3]/div[8]/div[9]/div/div/div[1]/div[3]/div/div[1]/div/div/div[5]/div/div/div/button";
        public string DetailNeighborhood = "span.DeVjEf";
        public string DetailContent = "#QA0Szd > div > div > div.w6VYqd> div:nth-child(2) > div > div > div.e07Vkf.X9IRFf > div > div > div > div.m6QErb.XiKgde";
        public string Lang = "//*[@id='yDmH0d']/div[3]/c-wiz/div/div[2]/div/div[2]/div/ol/li[3]";
        public string SearchListDiv = "div[data-value*='Search results for']";
        public string ContentDiv = "#pane";
        public string DetailDiv = "div[style*='direction']";
        public string ListNContent = "/html/body/div[2]/div[3]/div[7]/div/div/div[1]/div[1]";
        public string Image = "button[jsaction*='click']";
        public string WebSite = "/html/body/div[2]/div[3]/div[8]/div[9]/div/div/div[1]/div[3]/div/div[1]/div/div/div[7]/a/div[1]/div[2]/div[1]";
        /// <summary>
        /// The escaped double quotes let the label text keep its apostrophe.
        /// </summary>
        public string Bottom = "//div[@aria-label=\"You've reached the end of the list.\"]";
        public string Loading = "//div[contains(@class,'loading')]";
        public string ScrollContainer = "div[role='feed']";
        public string RecoomendBanner = "//span[contains(text(),'reached the end of the list')]";
        public string ItemList = "a.hfpxzc";
        /// <summary>
        /// The place's panel; its aria-label is the place's name.
        /// </summary>
        public string DetailPanelArea = "div[role='main'][aria-label]";
        public string DetailAddress = "//button[@data-item-id='address']";
        /// <summary>
        /// starts-with matches any data-item-id that begins with phone, whatever follows it.
        /// </summary>
        public string DetailPhone = "//button[starts-with(@data-item-id,'phone')]";
        public string DetailWebsite = "//a[@data-item-id='authority']";
        public string DetailOpenTime = "//div[@data-item-id='hours']";
    }
}
