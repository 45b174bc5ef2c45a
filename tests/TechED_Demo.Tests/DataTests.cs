/*
 * Tests the entity contexts against the live database by inserting rows under fresh ids from NewId
 * and saving them through one TestDBEntities context. They then read the rows back through a new
 * context, so the values checked come from the stored row. Other rows may share the tables, so
 * assertions pick out only the ids a test added.
 */
using System;
using System.Linq;
using TechED_Demo.Web.Data;
using Xunit;

namespace TechED_Demo.Tests
{
    public class DataTests
    {
        internal static int NewId()
        {
            // & binds tighter than |, so the 30-bit mask keeps the value non-negative and the OR
            // puts every id at 16777216 or above. The largest result is 0x3fffffff, so a + 1 in
            // the tests still fits in an int.
            return Guid.NewGuid().GetHashCode() & 0x3fffffff | 0x1000000;
        }

        internal static News AddNews(int id, string title, DateTime postDate, string body)
        {
            var ctx = new TestDBEntities();
            var news = News.CreateNews(id, title, postDate);
            news.Body = body;
            ctx.AddToNews(news);
            ctx.SaveChanges();
            return news;
        }

        [Fact]
        public void Tb1RowIsStoredAndReadBack()
        {
            int id = NewId();
            var ctx = new TechED_Demo.Web.TestDBEntities();
            ctx.AddToTb1(TechED_Demo.Web.Tb1.CreateTb1(id, "tb1 row", new DateTime(2026, 12, 11, 10, 20, 30)));
            Assert.Equal(1, ctx.SaveChanges());

            // ToList reads the whole table and Single filters in memory, so Single also fails if
            // the id is found twice.
            var stored = new TechED_Demo.Web.TestDBEntities().Tb1.ToList().Single(t => t.Id == id);
            Assert.Equal("tb1 row", stored.Title);
            Assert.Equal(new DateTime(2026, 12, 11, 10, 20, 30), stored.PostDate);
        }

        [Fact]
        public void NewsIsReadByIdAndAnUnsetBodyStaysNull()
        {
            int id = NewId();
            AddNews(id, "no body", new DateTime(2020, 1, 2), null);
            AddNews(NewId(), "other", new DateTime(2020, 1, 3), "x");

            // Unlike the Tb1 test, the filter here runs inside the database query rather than in
            // memory.
            var news = new TestDBEntities().News.First(it => it.Id == id);
            Assert.Equal("no body", news.Title);
            Assert.Equal(new DateTime(2020, 1, 2), news.PostDate);
            Assert.Null(news.Body);
        }

        [Fact]
        public void NewsIsOrderedByEachFieldBothWays()
        {
            // a before b on every field
            int a = NewId(), b = a + 1;
            AddNews(a, "Alpha", new DateTime(2001, 1, 1), "a");
            AddNews(b, "Beta", new DateTime(2002, 1, 1), "b");
            foreach (var field in new[] { "Id", "Title", "PostDate" })
            {
                foreach (var order in new[] { TechED_Demo.Utility.SortOrderType.ASC, TechED_Demo.Utility.SortOrderType.DESC })
                {
                    // This is the Entity SQL OrderBy builder, where "it" names the current row,
                    // e.g. "it.Title DESC". With a = 16777300 and b = 16777301, ASC must give
                    // [16777300, 16777301] and DESC the reverse once other rows are dropped.
                    var ids = new TestDBEntities().News.OrderBy(String.Format("it.{0} {1}", field, order))
                        .ToList().Select(n => n.Id).Where(i => i == a || i == b).ToArray();
                    Assert.Equal(order == TechED_Demo.Utility.SortOrderType.ASC ? new[] { a, b } : new[] { b, a }, ids);
                }
            }
        }
    }
}
