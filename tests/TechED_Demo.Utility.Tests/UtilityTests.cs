/*
 * Unit-tests the Utility library without a web server. EntityTextBox controls are built inside a
 * plain Control and copied to and from a Sample, whose properties cover each primitive, nullable,
 * enum, Guid and DateTime kind. SortSaver is tested both on its own state and in URL mode, where a
 * hand-built HttpContext supplies the query string and captures the redirect. SortLinkButton's
 * static helpers are run on bare buttons.
 */
using System;
using System.Globalization;
using System.IO;
using System.Threading;
using System.Web;
using System.Web.UI;
using TechED_Demo.Utility;
using TechED_Demo.Utility.ExtenMethods;
using TechED_Demo.Utility.UI;
using Xunit;

namespace TechED_Demo.Utility.Tests
{
    public class Sample
    {
        public sbyte SByte { get; set; }
        public byte Byte { get; set; }
        public short Int16 { get; set; }
        public ushort UInt16 { get; set; }
        public int Int32 { get; set; }
        public uint UInt32 { get; set; }
        public long Int64 { get; set; }
        public ulong UInt64 { get; set; }
        public float Single { get; set; }
        public double Double { get; set; }
        public decimal Decimal { get; set; }
        public DateTime DateTime { get; set; }
        public Guid Guid { get; set; }
        public string String { get; set; }
        public int? NullableInt32 { get; set; }
        public bool Boolean { get; set; }
        public DayOfWeek DayOfWeek { get; set; }
    }

    public class ExtenWebUITests
    {
        /// <summary>
        /// Arguments come in threes (ID, text, entity type name), so Boxes("txtA", "1", t) makes
        /// one box. A count that is not a multiple of three throws IndexOutOfRangeException.
        /// </summary>
        static Control Boxes(params string[] idTextType)
        {
            var container = new Control();
            for (int i = 0; i < idTextType.Length; i += 3)
            {
                container.Controls.Add(new EntityTextBox { ID = idTextType[i], Text = idTextType[i + 1], EntityType = idTextType[i + 2] });
            }
            return container;
        }

        [Fact]
        public void WriteParsesEachPropertyTypeSkipsEmptyBoxesAndOtherEntityTypes()
        {
            // Pins the culture so that any culture-sensitive parsing reads "1.5", "2.25" and the
            // date the same on every machine.
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            string t = typeof(Sample).FullName;
            var sample = new Sample { Int32 = 42, String = "kept" };
            // Most values lie outside the range of the next narrower type: 200 > sbyte, 60000 >
            // short, 4000000000 > int, 18000000000000000000 > long. A parse into the wrong type
            // would therefore overflow. The whitespace-only Int32 box and the String box of
            // another entity type must leave 42 and "kept" unchanged.
            var container = Boxes("txtSByte", "-8", t, "txtByte", "200", t, "txtInt16", "-300", t, "txtUInt16", "60000", t,
                "txtUInt32", "4000000000", t, "txtInt64", "-9000000000", t, "txtUInt64", "18000000000000000000", t,
                "txtSingle", "1.5", t, "txtDouble", "2.25", t, "txtDecimal", "3.125", t, "txtDateTime", "2026-12-11 10:20:30", t,
                "txtGuid", "5b2c1f0e-8f0a-4c4e-9d7e-1a2b3c4d5e6f", t,
                "txtNullableInt32", "5", t, "txtBoolean", "true", t, "txtDayOfWeek", "Friday", t, "txtInt32", "  ", t, "txtString", "other", "Other.Type");
            container.WriteAllPropertyFromTextBox(ref sample);

            Assert.Equal((sbyte)-8, sample.SByte);
            Assert.Equal((byte)200, sample.Byte);
            Assert.Equal((short)-300, sample.Int16);
            Assert.Equal((ushort)60000, sample.UInt16);
            Assert.Equal(4000000000u, sample.UInt32);
            Assert.Equal(-9000000000L, sample.Int64);
            Assert.Equal(18000000000000000000ul, sample.UInt64);
            Assert.Equal(1.5f, sample.Single);
            Assert.Equal(2.25, sample.Double);
            Assert.Equal(3.125m, sample.Decimal);
            Assert.Equal(new DateTime(2026, 12, 11, 10, 20, 30), sample.DateTime);
            Assert.Equal(new Guid("5b2c1f0e-8f0a-4c4e-9d7e-1a2b3c4d5e6f"), sample.Guid);
            Assert.Equal(5, sample.NullableInt32);
            Assert.True(sample.Boolean);
            Assert.Equal(DayOfWeek.Friday, sample.DayOfWeek);
            Assert.Equal(42, sample.Int32);
            Assert.Equal("kept", sample.String);
        }

        [Fact]
        public void ReadAppliesTheFormatAndSkipsOtherEntityTypesAndNulls()
        {
            string t = typeof(Sample).FullName;
            // Boxes 0 and 1 start empty and receive Int32 and the formatted DateTime. Box 2
            // belongs to another entity type, and String is null on the new Sample, so boxes 2 and
            // 3 must keep "old".
            var container = Boxes("txtInt32", "", t, "txtDateTime", "", t, "txtInt64", "old", "Other.Type", "txtString", "old", t);
            ((EntityTextBox)container.Controls[1]).EntityPropertyValueFormat = "{0:yyyy-MM-dd}";
            container.ReadAllPropertyToTextBox(new Sample { Int32 = 7, Int64 = 8, DateTime = new DateTime(2026, 12, 11) });

            Assert.Equal("7", ((EntityTextBox)container.Controls[0]).Text);
            // {0:yyyy-MM-dd} is a composite format string, so midnight of 2026-12-11 shows without
            // its time.
            Assert.Equal("2026-12-11", ((EntityTextBox)container.Controls[1]).Text);
            Assert.Equal("old", ((EntityTextBox)container.Controls[2]).Text);
            Assert.Equal("old", ((EntityTextBox)container.Controls[3]).Text);
        }
    }

    public class SortTests
    {
        static SortSaver UrlSaver(string query)
        {
            // Response.Redirect reads the application's config, which a request outside a host lacks
            AppDomain.CurrentDomain.SetData(".appVPath", "/");
            AppDomain.CurrentDomain.SetData(".appPath", AppDomain.CurrentDomain.BaseDirectory);
            // HttpRequest takes the query string apart from the URL, hence the trimmed "?". Each
            // call replaces HttpContext.Current, so the Response checked after a call belongs to
            // the saver that call made.
            HttpContext.Current = new HttpContext(new HttpRequest("", "http://127.0.0.1/News.aspx" + query, query.TrimStart('?')),
                new HttpResponse(new StringWriter()));
            // With EnableUrl the saver reads sortid and sortorder from the query string and
            // redirects when they are set, as the tests below check.
            return new SortSaver { SortFields = "Id,Title,PostDate", EnableUrl = true };
        }

        [Fact]
        public void CurrentSortFieldFollowsTheIndexInSortFields()
        {
            var saver = new SortSaver { SortFields = "Id,Title,PostDate" };
            // The index starts at 0, giving the first comma-separated field. Index 2 gives the
            // third.
            Assert.Equal("Id", saver.CurrentSortField);
            saver.CurrentSortIndex = 2;
            Assert.Equal("PostDate", saver.CurrentSortField);
        }

        [Fact]
        public void UrlModeReadsIndexAndOrderFromTheQueryString()
        {
            var saver = UrlSaver("?sortid=1&sortorder=1");
            Assert.Equal("Title", saver.CurrentSortField);
            Assert.Equal(SortOrderType.DESC, saver.SortOrder);
            // sortorder=1 gives DESC, while 5 gives ASC.
            Assert.Equal(SortOrderType.ASC, UrlSaver("?sortid=1&sortorder=5").SortOrder);
        }

        [Fact]
        public void UrlModeRedirectsWithTheParameterAddedOrReplaced()
        {
            // Setting the index rewrites sortid in place and keeps a=1. Setting the order on a URL
            // with no query appends ?sortorder=1. GotoUrl replaces sortorder with 0 and appends
            // sortid=1 after it.
            UrlSaver("?a=1&sortid=1").CurrentSortIndex = 2;
            Assert.Equal("http://127.0.0.1/News.aspx?a=1&sortid=2", HttpContext.Current.Response.RedirectLocation);
            UrlSaver("").SortOrder = SortOrderType.DESC;
            Assert.Equal("http://127.0.0.1/News.aspx?sortorder=1", HttpContext.Current.Response.RedirectLocation);
            UrlSaver("?sortorder=1").GotoUrl(1, SortOrderType.ASC);
            Assert.Equal("http://127.0.0.1/News.aspx?sortorder=0&sortid=1", HttpContext.Current.Response.RedirectLocation);
        }

        [Fact]
        public void ChangeSortOrderFlipsTheOrder()
        {
            var button = new SortLinkButton();
            // A new button starts at ASC, so two flips give DESC and then ASC.
            SortLinkButton.ChangeSortOrder(button);
            Assert.Equal(SortOrderType.DESC, button.SortOrder);
            SortLinkButton.ChangeSortOrder(button);
            Assert.Equal(SortOrderType.ASC, button.SortOrder);
        }

        [Fact]
        public void DisplaySortImageShowsOnlyTheMatchingFieldAndGroup()
        {
            var container = new Control();
            var id = new SortLinkButton { SortField = "Id", DisplayImage = true };
            var title = new SortLinkButton { SortField = "Title" };
            var otherGroup = new SortLinkButton { SortField = "Title", SortGroup = "g" };
            container.Controls.Add(id);
            container.Controls.Add(title);
            container.Controls.Add(otherGroup);
            // Only a button whose SortField is "Title" and whose group matches the empty group
            // shows the image and takes DESC. The Id button's image is switched off, and the
            // button in group "g" keeps ASC.
            SortLinkButton.DisplaySortImage(container, "Title", string.Empty, SortOrderType.DESC);

            Assert.False(id.DisplayImage);
            Assert.True(title.DisplayImage);
            Assert.Equal(SortOrderType.DESC, title.SortOrder);
            Assert.False(otherGroup.DisplayImage);
            Assert.Equal(SortOrderType.ASC, otherGroup.SortOrder);
        }
    }
}
