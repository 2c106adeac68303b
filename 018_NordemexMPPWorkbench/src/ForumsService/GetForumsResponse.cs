namespace Nordemex.MPP.Workbench.ForumsService {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [MessageContractAttribute(IsWrapped=false)]
    internal class GetForumsResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Name="GetForumsResponse", Namespace="http://www.nordemex.com/", Order=0)]
        public Nordemex.MPP.Workbench.ForumsService.GetForumsResponseBody Body;
        
        public GetForumsResponse() {
        }
        
        public GetForumsResponse(Nordemex.MPP.Workbench.ForumsService.GetForumsResponseBody Body) {
            this.Body = Body;
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    internal class GetForumsResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool GetForumsResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int format;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] data;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public string errorMessage;
        
        public GetForumsResponseBody() {
        }
        
        public GetForumsResponseBody(bool GetForumsResult, int format, byte[] data, Nordemex.MPP.Workbench.ForumsService.ArrayOfString names, Nordemex.MPP.Workbench.ForumsService.ArrayOfString values, string errorMessage) {
            this.GetForumsResult = GetForumsResult;
            this.format = format;
            this.data = data;
            this.names = names;
            this.values = values;
            this.errorMessage = errorMessage;
        }
    }
}
