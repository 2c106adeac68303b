using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;

namespace Nordemex.MPP.Workbench.News {
    /// <summary>
    /// The client of the news service (NewsServiceSoap) at the endpoint the program's .config names for the contract
    /// (News.NewsServiceSoap), as the forums' client is.
    /// </summary>
    public class NewsServiceSoapClient : ClientBase<NewsServiceSoap>, NewsServiceSoap {

        public NewsServiceSoapClient() {
        }

        public NewsServiceSoapClient(System.ServiceModel.Channels.Binding binding, EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        GetNewsResponse NewsServiceSoap.GetNews(GetNewsRequest request) {
            return base.Channel.GetNews(request);
        }

        GetNews2Response NewsServiceSoap.GetNews2(GetNews2Request request) {
            return base.Channel.GetNews2(request);
        }

        /// <summary>The news newer than lastSyncVersion.</summary>
        public List<NewsEntry> GetNews(long lastSyncVersion) {
            NewsEntry[] result = ((NewsServiceSoap)this).GetNews(new GetNewsRequest { lastSyncVersion = lastSyncVersion }).GetNewsResult;
            return result == null ? new List<NewsEntry>() : result.ToList();
        }

        /// <summary>The news of the application newer than lastSyncVersion.</summary>
        public List<NewsEntry> GetNews2(long lastSyncVersion, int application) {
            NewsEntry[] result = ((NewsServiceSoap)this).GetNews2(new GetNews2Request { lastSyncVersion = lastSyncVersion, application = application }).GetNews2Result;
            return result == null ? new List<NewsEntry>() : result.ToList();
        }
    }
}
