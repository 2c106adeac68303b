namespace Nordemex.MPP.Workbench.ForumsService {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class GetTopicRepliesRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetTopicReplies", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.GetTopicRepliesRequestBody Body;
        
        public GetTopicRepliesRequest() {
        }
        
        public GetTopicRepliesRequest(Nordemex.MPP.Workbench.ForumsService.GetTopicRepliesRequestBody Body) {
            this.Body = Body;
        }
    }
}
