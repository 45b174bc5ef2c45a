/*
 * Drives the running site end to end over one shared HttpClient. Page state is carried between
 * requests by copying the hidden fields of the last response into the next post, so a chain of
 * posts replays a browser's postbacks. Rows are seeded directly with DataTests.AddNews, and
 * results are checked both in the returned markup, with regular expressions, and in the database
 * through a new TestDBEntities.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Text.RegularExpressions;
using TechED_Demo.Web.Data;
using Xunit;

namespace TechED_Demo.Tests
{
    /// <summary>Requests the pages of the site that start.sh serves (SITE_URL, by default http://127.0.0.1:8080/).</summary>
    public class SiteTests
    {
        static readonly string Site = Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080/";
        static readonly HttpClient Client = new HttpClient();

        static string Get(string page)
        {
            // GetStringAsync throws on a non-success status, and .Result blocks and wraps that in
            // an AggregateException, which fails the test.
            return Client.GetStringAsync(Site + page).Result;
        }

        // a postback as the browser sends it: the page's hidden fields plus the given ones
        static string Post(string page, string html, Dictionary<string, string> fields)
        {
            // Only hidden inputs whose attributes appear in the order type, name, id, value are
            // picked up. Values are HTML-decoded so the raw text is posted back, and a repeated
            // name makes ToDictionary throw.
            var form = Regex.Matches(html, "<input type=\"hidden\" name=\"([^\"]+)\" id=\"[^\"]+\" value=\"([^\"]*)\"")
                .Cast<Match>().ToDictionary(m => m.Groups[1].Value, m => System.Net.WebUtility.HtmlDecode(m.Groups[2].Value));
            foreach (var field in fields)
            {
                // A given field replaces a hidden one of the same name, as __EVENTTARGET in the
                // sort test, or is added.
                form[field.Key] = field.Value;
            }
            var response = Client.PostAsync(Site + page, new FormUrlEncodedContent(form)).Result;
            // The response body is the failure message, so a server error page shows in the test
            // output.
            Assert.True(response.IsSuccessStatusCode, response.Content.ReadAsStringAsync().Result);
            return response.Content.ReadAsStringAsync().Result;
        }

        [Fact]
        public void DefaultShowsTheRowsOfNewsProperties()
        {
            // Without the Singleline option, "." stops at line breaks, so each row must sit on one
            // line of markup. The page must have exactly three such rows: one with the property
            // names as input values, one with chooseall() links, and one with fieldName
            // attributes.
            var rows = Regex.Matches(Get("Default.aspx"), "<tr[^>]*>(.*?)</tr>").Cast<Match>().Select(m => m.Groups[1].Value).ToList();
            Assert.Equal(3, rows.Count);
            foreach (var name in new[] { "Id", "Title", "PostDate", "Body" })
            {
                Assert.Contains("value=\"" + name + "\"", rows[0]);
                Assert.Contains("onclick=\"chooseall();\">" + name + "</a>", rows[1]);
                Assert.Contains("fieldName=\"" + name + "\"", rows[2]);
            }
        }

        [Fact]
        public void ListSortsByTheClickedColumnAndFlipsOnTheNextClick()
        {
            int a = DataTests.NewId(), b = a + 1;
            DataTests.AddNews(a, "Alpha", new DateTime(2001, 1, 1), null);
            DataTests.AddNews(b, "Beta", new DateTime(2002, 1, 1), null);
            // This compares where each row's first ?id= link appears. The closing quote keeps id
            // 16777300 from matching inside a longer id such as 167773001.
            Func<string, bool> aFirst = html => html.IndexOf("?id=" + a + "\"") < html.IndexOf("?id=" + b + "\"");
            Func<string, string, string> image = (html, button) =>
                Regex.Match(html, button + "_soiSort\"[^>]*src=\"/images/sort/([a-z_]+).gif").Groups[1].Value;

            string list = Get("News.aspx");
            Assert.True(aFirst(list));
            // The gif name is read from the element following each button's _soiSort id. On first
            // load only button 1 shows sort_up.
            Assert.Equal(new[] { "sort_up", "trans_pixel", "trans_pixel" }, new[] { 1, 2, 3 }.Select(i => image(list, "SortLinkButton" + i)));

            // __EVENTTARGET names the link button that raised the postback. The same click is
            // posted twice, each time against the latest HTML, so the view state holds the order
            // from the previous click.
            var click = new Dictionary<string, string> { { "__EVENTTARGET", "TestList1$SortLinkButton2$lbtnSort" } };
            // The first click on button 2 sorts descending, so b comes first and only button 2
            // shows sort_down. The second click flips back to ascending.
            list = Post("News.aspx", list, click);
            Assert.False(aFirst(list));
            Assert.Equal(new[] { "trans_pixel", "sort_down", "trans_pixel" }, new[] { 1, 2, 3 }.Select(i => image(list, "SortLinkButton" + i)));

            list = Post("News.aspx", list, click);
            Assert.True(aFirst(list));
            Assert.Equal("sort_up", image(list, "SortLinkButton2"));
        }

        [Fact]
        public void FormShowsAnItemAndAddsAPostedOne()
        {
            int shown = DataTests.NewId(), added = shown + 1;
            DataTests.AddNews(shown, "Shown", new DateTime(2003, 4, 5), "shown body");
            string form = Get("News.aspx?id=" + shown);
            Assert.Contains("value=\"" + shown + "\" name=\"AddNew1$txtId\"", form);
            Assert.Contains("value=\"Shown\" name=\"AddNew1$txtTitle\"", form);
            Assert.Contains("value=\"shown body\" name=\"AddNew1$txtBody\"", form);
            // A non-numeric id still renders the form with its Id box instead of failing the page.
            Assert.Contains("<input type=\"text\" name=\"AddNew1$txtId\"", Get("News.aspx?id=abc"));

            // Posting Add with the id of a row that exists changes that row, as the Title check
            // after it shows.
            Post("News.aspx?id=" + shown, form, new Dictionary<string, string>
            {
                { "AddNew1$txtId", shown.ToString() }, { "AddNew1$txtTitle", "Edited" },
                { "AddNew1$txtPostDate", "2003-04-05" }, { "AddNew1$txtBody", "shown body" }, { "AddNew1$Button1", "Add" },
            });
            Assert.Equal("Edited", new TestDBEntities().News.First(it => it.Id == shown).Title);

            // A fresh GET of the page without an id supplies the hidden fields. The empty Body box
            // must be stored as NULL.
            Post("News.aspx", Get("News.aspx"), new Dictionary<string, string>
            {
                { "AddNew1$txtId", added.ToString() }, { "AddNew1$txtTitle", "Posted" },
                { "AddNew1$txtPostDate", "2024-03-04 05:06:07" }, { "AddNew1$txtBody", "" }, { "AddNew1$Button1", "Add" },
            });
            var stored = new TestDBEntities().News.First(it => it.Id == added);
            Assert.Equal("Posted", stored.Title);
            Assert.Equal(new DateTime(2024, 3, 4, 5, 6, 7), stored.PostDate);
            Assert.Null(stored.Body);
        }
    }
}
