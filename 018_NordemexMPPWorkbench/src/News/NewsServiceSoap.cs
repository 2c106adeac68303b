using System;
using System.ServiceModel;
using System.Xml.Serialization;

namespace Nordemex.MPP.Workbench.News {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://nordemex.com/NetezzaWorkbench/", ConfigurationName="News.NewsServiceSoap")]
    public interface NewsServiceSoap {
        
        // CODEGEN: Parameter 'GetNewsResult' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://nordemex.com/NetezzaWorkbench/GetNews", ReplyAction="*")]
        GetNewsResponse GetNews(GetNewsRequest request);
        
        // CODEGEN: Parameter 'GetNews2Result' requires additional schema information that cannot be captured using the parameter mode. The specific attribute is 'System.Xml.Serialization.XmlElementAttribute'.
        [System.ServiceModel.OperationContractAttribute(Action="http://nordemex.com/NetezzaWorkbench/GetNews2", ReplyAction="*")]
        GetNews2Response GetNews2(GetNews2Request request);
    }
}
