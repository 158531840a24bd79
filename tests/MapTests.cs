using Driver;
using Driver.Model;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Tests
{
    /// <summary>
    /// MapExtractor against the stand-in Maps list that ./build.sh serves at SEARCH_WEB.
    /// </summary>
    public class MapTests
    {
        private static readonly string Web = Environment.GetEnvironmentVariable("SEARCH_WEB");

        [Fact]
        public void BuildUrlAndTheRulesOfADetail()
        {
            var map = new MapExtractor();
            try
            {
                // Keywords are expected to be trimmed and deduplicated, with empty ones and one
                // holding '#' dropped. The rest are escaped with %20 for spaces and given the hl
                // language parameter, so five inputs give two URLs.
                Assert.Equal(new[] { "https://www.google.com/maps/search/cafe?hl=en", "https://www.google.com/maps/search/sushi%20bar?hl=en" },
                    map.BuildUrl(new List<string> { "cafe", " cafe ", "", "sushi bar", "Book#shop" }, "en"));

                // The coordinates come from a three-part "@lat,lng,zoomz"; any other form gives none.
                map.Driver.Url = Web + "/maps/place/x/@50.7989,-1.0912,17z";
                Assert.Equal(new[] { "50.7989", "-1.0912" }, (string[])Ui.Call(map, "ExtractLat"));
                map.Driver.Url = Web + "/maps/place/x/@50.7989,east,17z";
                Assert.Equal(new[] { "", "" }, (string[])Ui.Call(map, "ExtractLat"));
                map.Driver.Url = Web + "/maps/place/x/@50.7989,17z";
                Assert.Equal(new[] { "", "" }, (string[])Ui.Call(map, "ExtractLat"));

                // A panel with an empty title is no detail.
                map.Driver.Url = "data:text/html,<div role='main' aria-label=''></div>";
                Assert.Null(map.ExtractDetail());
            }
            finally
            {
                // Quit runs in finally so the browser closes even when an assertion fails.
                map.Driver.Quit();
            }
        }

        [Fact]
        public void ExtractAllReadsEveryMatchingPlace()
        {
            var map = new MapExtractor();
            var urls = map.BuildUrl(new List<string> { "cafe", "nothing here" }, "en").Select(u => u.Replace("https://www.google.com", Web)).ToList();
            var places = new List<CustomInfo>();
            map.ExtractAll(urls, null, places.Add, 1, false, 10).Wait();

            // 'cafe' matches Blue Door Cafe and Green Leaf Cafe by name and category, in list
            // order, so Total is expected to be 2.
            Assert.Equal(new[] { "Blue Door Cafe", "Green Leaf Cafe" }, places.Select(p => p.Name));
            var cafe = places[0];
            Assert.Equal("12 Harbour St, Portsmouth", cafe.Address);
            Assert.Equal("+44 23 9200 1111", cafe.Phone);
            Assert.Equal("Cafe", cafe.Category);
            Assert.Equal("https://bluedoor.example.com/", cafe.WebSite);
            Assert.Equal("Mon-Fri 8:00-17:00", cafe.OpenTime);
            Assert.Equal("50.7989", cafe.Latitude);
            Assert.Equal("-1.0912", cafe.Longitude);
            Assert.Equal(2, map.Total);

            // A list whose end banner never shows ends once a scroll loads no further item, and
            // maxNum 1 hands on one place of its two.
            var quiet = new MapExtractor();
            var one = new List<CustomInfo>();
            var list = "data:text/html,<div role='feed'><a class='hfpxzc'>one</a><a class='hfpxzc'>two</a></div><div role='main' aria-label='Quiet Place'></div>";
            // The run sits in Task.Run with a one-minute wait, so a list that never ends fails the
            // test instead of hanging it.
            Assert.True(Task.Run(() => quiet.ExtractAll(new List<string> { list }, null, one.Add, 1, false, 1)).Wait(60000));
            Assert.Equal(new[] { "Quiet Place" }, one.Select(p => p.Name));
        }
    }
}
