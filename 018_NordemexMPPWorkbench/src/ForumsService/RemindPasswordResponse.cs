namespace Nordemex.MPP.Workbench.ForumsService {
    using System.ServiceModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    internal class RemindPasswordResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="RemindPasswordResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.RemindPasswordResponseBody Body;
        
        public RemindPasswordResponse() {
        }
        
        public RemindPasswordResponse(Nordemex.MPP.Workbench.ForumsService.RemindPasswordResponseBody Body) {
            this.Body = Body;
        }
    }
}
