/*
 * Exposes a WCF operation that downloads a feed from an absolute http or https address, parses it
 * with SyndicationFeed and flattens each entry into a SyndItem. Every failure, including a
 * rejected address, reaches the caller as a SoapException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Syndication;
using System.Web;
using System.Web.UI;
using System.IO;
using System.ServiceModel.Activation;
using System.Xml;
using System.Web.Services.Protocols;

namespace RSSReaderim.Web
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    [ServiceContract(Namespace = "")]
    public class FeedReaderService
    {
        [OperationContract]
        public List<SyndItem> ReadRss(string address)
        {
            List<SyndItem> items = null;
            try
            {

                Uri feedUri;
                // Relative addresses and other schemes such as file or ftp are refused before any
                // request is made.
                if (!Uri.TryCreate(address, UriKind.Absolute, out feedUri)
                    || (feedUri.Scheme != Uri.UriSchemeHttp && feedUri.Scheme != Uri.UriSchemeHttps))
                {
                    throw new ArgumentException("address");
                }

                IEnumerable<SyndicationItem> syndicationItems;
                using (var reader = XmlReader.Create(feedUri.AbsoluteUri))
                    syndicationItems = SyndicationFeed.Load(reader).Items;

                // A missing title or summary becomes null, only the first link is kept, and
                // PublishDate keeps only the DateTime part of the offset value.
                items = syndicationItems.Select(syndicationItem => new SyndItem
                {
                    Title = syndicationItem.Title != null ? syndicationItem.Title.Text : null,
                    PublishDate = syndicationItem.PublishDate.DateTime,
                    Summary = syndicationItem.Summary != null ? syndicationItem.Summary.Text : null,
                    Link = syndicationItem.Links.Count > 0 ? syndicationItem.Links[0].Uri : null
                }).ToList();

            }
            catch (Exception ex)
            {
                // This also catches the ArgumentException above, so callers see one fault type
                // with the original as its inner exception.
                throw new SoapException("Bir hata oluştu", new XmlQualifiedName("RssReadError"), ex);
            }
            return items;
        
        }
    }
}
