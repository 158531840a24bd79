// Stand-in for the search engines (Google's and Bing's result pages), the sites they list, and the
// Maps search list, which can't be reached from here. It serves on 127.0.0.1 only, at the port
// given as its argument (default 8765): /google/ and /bing/ (a search box), their /search?q=
// result pages, /site/{id} (a listed page) and /maps/search/{keyword}.
using System;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;

namespace SearchWeb
{
    internal static class Program
    {
        // id, name, phone, e-mail, country
        private static readonly string[][] Pages =
        {
            new[] { "1", "Anna Becker", "+49 30 1234567", "anna.becker@example.org", "Germany" },
            new[] { "2", "Bruno Rossi", "+39 06 7654321", "bruno.rossi@example.net", "Italy" },
            new[] { "3", "Claire Martin", "+33 1 23456789", "claire.martin@example.com", "France" },
            new[] { "4", "Dieter Lang", "+49 89 555000", "dieter.lang@example.org", "Germany" },
            new[] { "5", "Frank Miller", "+1 212 5550100", "frank.miller@example.com", "United States" },
        };

        // name, address, phone, category, website, opening hours, latitude, longitude
        private static readonly string[][] Places =
        {
            new[] { "Blue Door Cafe", "12 Harbour St, Portsmouth", "+44 23 9200 1111", "Cafe", "https://bluedoor.example.com/", "Mon-Fri 8:00-17:00", "50.7989", "-1.0912" },
            new[] { "Green Leaf Cafe", "3 Market Sq, Oxford", "+44 1865 200200", "Cafe", "https://greenleaf.example.com/", "Daily 9:00-18:00", "51.7520", "-1.2577" },
            new[] { "Sakura Sushi", "88 King St, London", "+44 20 7946 0000", "Restaurant", "https://sakura.example.com/", "Tue-Sun 12:00-22:00", "51.5072", "-0.1276" },
            new[] { "Luigi Trattoria", "5 Canal Rd, Leeds", "+44 113 496 0000", "Restaurant", "https://luigi.example.com/", "Daily 17:00-23:00", "53.8008", "-1.5491" },
            new[] { "City Books", "21 High St, Bath", "+44 1225 000111", "Bookshop", "https://citybooks.example.com/", "Mon-Sat 9:00-17:30", "51.3811", "-2.3590" },
        };

        /// <summary>
        /// Two results a page, unlike the real engines' ten by default, so a few matches already
        /// spread over more than one result page.
        /// </summary>
        private const int PageSize = 2;

        private static void Main(string[] args)
        {
            var port = args.Length > 0 ? args[0] : "8765";
            var listener = new HttpListener();
            listener.Prefixes.Add($"http://127.0.0.1:{port}/");
            listener.Start();
            Console.WriteLine($"search web on http://127.0.0.1:{port}/");
            while (true)
            {
                var context = listener.GetContext();
                string html;
                try
                {
                    html = Answer(context.Request);
                }
                catch (Exception ex)
                {
                    html = null;
                    Console.WriteLine(ex);
                }
                context.Response.StatusCode = html == null ? 404 : 200;
                context.Response.ContentType = "text/html; charset=utf-8";
                var body = Encoding.UTF8.GetBytes(html ?? "<html><body>Not found</body></html>");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        private static string E(string text) => HttpUtility.HtmlEncode(text);

        private static string Answer(HttpListenerRequest request)
        {
            var path = request.Url.AbsolutePath.TrimEnd('/');
            var root = $"http://{request.Url.Authority}";
            var parts = path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0 || (parts.Length == 1 && (parts[0] == "google" || parts[0] == "bing")))
            {
                return "<html><head><title>Search</title></head><body><form action=\"" + (parts.Length == 0 ? "/google" : path) + "/search\" method=\"get\">" +
                       "<input name=\"q\" type=\"text\"><input name=\"btnK\" type=\"submit\" value=\"Search\"></form></body></html>";
            }
            if (parts.Length == 2 && parts[1] == "search")
            {
                return Results(parts[0] == "bing", request.QueryString["q"] ?? "", request.QueryString[parts[0] == "bing" ? "first" : "start"], root);
            }
            if (parts.Length == 2 && parts[0] == "site")
            {
                var page = Pages.FirstOrDefault(p => p[0] == parts[1]);
                return page == null ? null : $"<html><head><title>{E(page[1])}</title></head><body><h1>{E(page[1])}</h1><p>Phone: {E(page[2])}</p>" +
                       $"<p>Country: {E(page[4])}</p><p>Write to <a href=\"mailto:{E(page[3])}\">{E(page[3])}</a></p></body></html>";
            }
            if (parts.Length == 3 && parts[0] == "maps" && parts[1] == "search")
            {
                return Maps(Uri.UnescapeDataString(parts[2]));
            }
            return null;
        }

        /// <summary>
        /// The pages one of whose addresses, or whose country, stands inside the query, a page of
        /// results at a time in the engine's markup, with a link to the next page.
        /// </summary>
        private static string Results(bool bing, string query, string from, string root)
        {
            // A page matches only when its whole e-mail address or country appears in the query,
            // case ignored, and matches keep table order; a real engine ranks by full text
            // instead.
            var found = Pages.Where(p => query.IndexOf(p[3], StringComparison.OrdinalIgnoreCase) >= 0 || query.IndexOf(p[4], StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            int.TryParse(from, out var start);
            if (bing && start > 0)
            {
                start--;
            }
            var html = new StringBuilder($"<html><head><title>{E(query)} - Search</title></head><body>");
            html.Append(bing ? "<ol id=\"b_results\">" : "<div id=\"search\">");
            foreach (var page in found.Skip(start).Take(PageSize))
            {
                var link = $"{root}/site/{page[0]}";
                html.Append(bing
                    ? $"<li class=\"b_algo\"><h2><a href=\"{link}\">{E(page[1])}</a></h2><p>{E(page[4])}</p></li>"
                    : $"<div class=\"g\"><a href=\"{link}\"><h3>{E(page[1])}</h3></a><p>{E(page[4])}</p></div>");
            }
            html.Append(bing ? "</ol>" : "</div>");
            if (start + PageSize < found.Count)
            {
                var next = bing ? $"{root}/bing/search?q={HttpUtility.UrlEncode(query)}&first={start + PageSize + 1}" : $"{root}/google/search?q={HttpUtility.UrlEncode(query)}&start={start + PageSize}";
                html.Append(bing ? $"<a class=\"sb_pagN\" href=\"{E(next)}\">Next</a>" : $"<a id=\"pnnext\" href=\"{E(next)}\">Next</a>");
            }
            return html.Append("</body></html>").ToString();
        }

        /// <summary>
        /// The places whose name or category holds the keyword, in a scrolling list whose end banner
        /// shows once the list is scrolled to its end; a click shows the place's panel and puts
        /// "@lat,lng,17z" into the address.
        /// </summary>
        private static string Maps(string keyword)
        {
            var found = Places.Where(p => p[0].IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0 || p[3].IndexOf(keyword, StringComparison.OrdinalIgnoreCase) >= 0).ToList();
            // Every match is written into the list at once, unlike Maps, which adds more results
            // as the list is scrolled.
            var items = string.Concat(found.Select((p, i) => $"<div style=\"height:120px\"><a class=\"hfpxzc\" href=\"javascript:void(0)\" aria-label=\"{E(p[0])}\" onclick=\"show({i})\">{E(p[0])}</a></div>"));
            var data = "[" + string.Join(",", found.Select(p => "[" + string.Join(",", p.Select(v => HttpUtility.JavaScriptStringEncode(v, true))) + "]")) + "]";
            return "<html><head><title>" + E(keyword) + " - Maps</title></head><body>" +
                   "<div role=\"feed\" id=\"feed\" aria-label=\"Results for " + E(keyword) + "\" style=\"height:200px;overflow-y:auto;width:300px;float:left\">" + items +
                   "<span id=\"end\" style=\"display:none\">You've reached the end of the list.</span></div><div id=\"detail\" style=\"float:left\"></div>" +
                   "<script>var places=" + data + ";var feed=document.getElementById('feed');" +
                   "function atEnd(){if(feed.scrollTop+feed.clientHeight>=feed.scrollHeight-2)document.getElementById('end').style.display='inline';}" +
                   "feed.onscroll=atEnd;atEnd();" +
                   "function esc(s){var d=document.createElement('div');d.textContent=s;return d.innerHTML;}" +
                   "function show(i){var p=places[i];document.getElementById('detail').innerHTML='<div role=\"main\" aria-label=\"'+esc(p[0])+'\"><h1>'+esc(p[0])+'</h1>'+" +
                   "'<div jslog=\"track:click\">'+esc(p[3])+'</div><button data-item-id=\"address\">'+esc(p[1])+'</button>'+" +
                   "'<button data-item-id=\"phone:tel:'+esc(p[2])+'\">'+esc(p[2])+'</button><a data-item-id=\"authority\" href=\"'+esc(p[4])+'\">'+esc(p[4])+'</a>'+" +
                   "'<div data-item-id=\"hours\">'+esc(p[5])+'</div></div>';" +
                   "history.replaceState(null,'','/maps/place/'+encodeURIComponent(p[0])+'/@'+p[6]+','+p[7]+',17z');}</script></body></html>";
        }
    }
}
