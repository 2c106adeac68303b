namespace Nordemex.MPP.Workbench.ForumsService {
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class RemindUserIdResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RemindUserIdResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.RemindUserIdResponseBody Body;
        
        public RemindUserIdResponse() {
        }
        
        public RemindUserIdResponse(Nordemex.MPP.Workbench.ForumsService.RemindUserIdResponseBody Body) {
            this.Body = Body;
        }
    }
}
