namespace Nordemex.MPP.Workbench.ForumsService {
    using System.Runtime.Serialization;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    internal class UpdateSubscriptionRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string login;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string password;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int application;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int forumId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int topicId;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int option;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=7)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues;
        
        public UpdateSubscriptionRequestBody() {
        }
        
        public UpdateSubscriptionRequestBody(string login, string password, int application, int forumId, int topicId, int option, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues) {
            this.login = login;
            this.password = password;
            this.application = application;
            this.forumId = forumId;
            this.topicId = topicId;
            this.option = option;
            this.inNames = inNames;
            this.inValues = inValues;
        }
    }
}
