namespace Nordemex.MPP.Workbench.ForumsService {
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class RemindUserIdRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RemindUserId", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.RemindUserIdRequestBody Body;
        
        public RemindUserIdRequest() {
        }
        
        public RemindUserIdRequest(Nordemex.MPP.Workbench.ForumsService.RemindUserIdRequestBody Body) {
            this.Body = Body;
        }
    }
}
