namespace Nordemex.MPP.Workbench.ForumsService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    internal class UpdateSubscriptionResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool UpdateSubscriptionResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string errorMessage;
        
        public UpdateSubscriptionResponseBody() {
        }
        
        public UpdateSubscriptionResponseBody(bool UpdateSubscriptionResult, Nordemex.MPP.Workbench.ForumsService.ArrayOfString names, Nordemex.MPP.Workbench.ForumsService.ArrayOfString values, string errorMessage) {
            this.UpdateSubscriptionResult = UpdateSubscriptionResult;
            this.names = names;
            this.values = values;
            this.errorMessage = errorMessage;
        }
    }
}
