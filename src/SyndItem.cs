/*
 * Data holder for one feed entry returned by ReadRss; Title, Summary and Link may be null.
 */
using System;
using System.ServiceModel.Syndication;
using System.Web;
using System.Web.UI;

namespace RSSReaderim.Web
{
    public class SyndItem
    {
        public string Title { get; set; }
        public DateTime PublishDate { get; set; }
        public string Summary { get; set; }
        public Uri Link { get; set; }


    }

}
