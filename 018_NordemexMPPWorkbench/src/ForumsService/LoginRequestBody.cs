namespace Nordemex.MPP.Workbench.ForumsService {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    internal class LoginRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string login;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string password;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int application;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues;
        
        public LoginRequestBody() {
        }
        
        public LoginRequestBody(string login, string password, int application, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues) {
            this.login = login;
            this.password = password;
            this.application = application;
            this.inNames = inNames;
            this.inValues = inValues;
        }
    }
}
