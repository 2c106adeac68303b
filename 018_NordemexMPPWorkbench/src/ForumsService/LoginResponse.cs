namespace Nordemex.MPP.Workbench.ForumsService {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class LoginResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="LoginResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.LoginResponseBody Body;
        
        public LoginResponse() {
        }
        
        public LoginResponse(Nordemex.MPP.Workbench.ForumsService.LoginResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    internal class LoginResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool LoginResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string errorMessage;
        
        public LoginResponseBody() {
        }
        
        public LoginResponseBody(bool LoginResult, Nordemex.MPP.Workbench.ForumsService.ArrayOfString names, Nordemex.MPP.Workbench.ForumsService.ArrayOfString values, string errorMessage) {
            this.LoginResult = LoginResult;
            this.names = names;
            this.values = values;
            this.errorMessage = errorMessage;
        }
    }
}
