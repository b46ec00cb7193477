/*
 * Tests FeedReaderService.ReadRss by serving a fixed RSS 2.0 document from a local HttpListener
 * and checking the parsed items, and checks that an empty address raises SoapException. The
 * listener must be started before ReadRss is called, and the background task answers exactly one
 * request.
 */
using System;
using System.Net;
using System.Text;
using System.Threading.Tasks;
using System.Web.Services.Protocols;
using Xunit;

namespace RSSReaderim.Web.Tests
{
    public class FeedReaderServiceTests
    {
        [Fact]
        public void ReadRssReturnsTheFeedsItems()
        {
            var listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:8765/");
            listener.Start();
            // The request is answered on a background task because GetContext and ReadRss both
            // block until the exchange completes.
            Task.Run(() =>
            {
                var context = listener.GetContext();
                // The trailing empty item should come back with null Title, Summary and Link
                // rather than being dropped, which the count of 2 checks.
                var body = Encoding.UTF8.GetBytes("<rss version=\"2.0\"><channel><title>t</title><link>http://a/</link><description>d</description>"
                    + "<item><title>A</title><description>s</description><link>http://a/1</link><pubDate>Mon, 07 Dec 2026 10:00:00 GMT</pubDate></item>"
                    + "<item /></channel></rss>");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            var items = new FeedReaderService().ReadRss("http://127.0.0.1:8765/");
            listener.Stop();

            Assert.Equal(2, items.Count);
            Assert.Equal("A", items[0].Title);
            Assert.Equal("s", items[0].Summary);
            Assert.Equal(new Uri("http://a/1"), items[0].Link);
            // DateTime equality compares ticks only and ignores Kind, so the GMT clock time must
            // come through unchanged.
            Assert.Equal(new DateTime(2026, 12, 7, 10, 0, 0), items[0].PublishDate);
            Assert.Null(items[1].Title);
            Assert.Null(items[1].Summary);
            Assert.Null(items[1].Link);
        }

        [Fact]
        public void ReadRssWithAnEmptyAddressThrowsSoapException()
        {
            Assert.Throws<SoapException>(() => new FeedReaderService().ReadRss(""));
        }
    }
}
