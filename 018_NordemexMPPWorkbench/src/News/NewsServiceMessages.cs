/*
 * Declares the SOAP data and message contracts of the news service. NewsEntry is the serialized
 * news item. Each request and response wraps its body in an element named after its operation, and
 * all of them use one XML namespace.
 */
using System;
using System.Runtime.Serialization;
using System.ServiceModel;

namespace Nordemex.MPP.Workbench.News {
    /// <summary>One news item as the news service sends it (NewsProvider.NewsReceived stores it).</summary>
    [DataContract(Namespace="http://nordemex.com/NetezzaWorkbench/")]
    public class NewsEntry {
        /// <summary>
        /// The DataMember orders fix the element sequence on the wire, so changing one makes the
        /// contract differ from what the service sends.
        /// </summary>
        [DataMember(Order=0)] public long ID;
        [DataMember(Order=1)] public string Category;
        [DataMember(Order=2)] public DateTime IssuedOn;
        [DataMember(Order=3)] public DateTime EffectiveFrom;
        [DataMember(Order=4)] public DateTime ExpiresOn;
        [DataMember(Order=5)] public string Caption;
        [DataMember(Order=6)] public string HtmlBody;
        [DataMember(Order=7)] public long Version;
    }

    // The messages of NewsServiceSoap: news newer than the last synchronized version.
    [MessageContract(IsWrapped=true, WrapperName="GetNews", WrapperNamespace="http://nordemex.com/NetezzaWorkbench/")]
    public class GetNewsRequest {
        [MessageBodyMember(Namespace="http://nordemex.com/NetezzaWorkbench/", Order=0)] public long lastSyncVersion;
    }

    [MessageContract(IsWrapped=true, WrapperName="GetNewsResponse", WrapperNamespace="http://nordemex.com/NetezzaWorkbench/")]
    public class GetNewsResponse {
        /// <summary>
        /// This can arrive null when the service sends no items; NewsServiceSoapClient.GetNews
        /// turns null into an empty list.
        /// </summary>
        [MessageBodyMember(Namespace="http://nordemex.com/NetezzaWorkbench/", Order=0)] public NewsEntry[] GetNewsResult;
    }

    [MessageContract(IsWrapped=true, WrapperName="GetNews2", WrapperNamespace="http://nordemex.com/NetezzaWorkbench/")]
    public class GetNews2Request {
        [MessageBodyMember(Namespace="http://nordemex.com/NetezzaWorkbench/", Order=0)] public long lastSyncVersion;
        /// <summary>
        /// GetNews2 adds an application number to the version; frmNews passes BaseConfig.TargetApp
        /// cast to int.
        /// </summary>
        [MessageBodyMember(Namespace="http://nordemex.com/NetezzaWorkbench/", Order=1)] public int application;
    }

    [MessageContract(IsWrapped=true, WrapperName="GetNews2Response", WrapperNamespace="http://nordemex.com/NetezzaWorkbench/")]
    public class GetNews2Response {
        /// <summary>
        /// As with GetNewsResult, NewsServiceSoapClient.GetNews2 maps a null array to an empty
        /// list.
        /// </summary>
        [MessageBodyMember(Namespace="http://nordemex.com/NetezzaWorkbench/", Order=0)] public NewsEntry[] GetNews2Result;
    }
}
