namespace Nordemex.MPP.Workbench.ForumsService {
    using System.Diagnostics;
    using System.ServiceModel;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    internal class SearchRequestBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=0)]
        public string login;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=1)]
        public string password;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public int application;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=3)]
        public string keywords;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=4)]
        public int options;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=5)]
        public int where;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=6)]
        public int start;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=7)]
        public int count;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=8)]
        public bool includeBody;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=9)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=10)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues;
        
        public SearchRequestBody() {
        }
        
        public SearchRequestBody(string login, string password, int application, string keywords, int options, int where, int start, int count, bool includeBody, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inNames, Nordemex.MPP.Workbench.ForumsService.ArrayOfString inValues) {
            this.login = login;
            this.password = password;
            this.application = application;
            this.keywords = keywords;
            this.options = options;
            this.where = where;
            this.start = start;
            this.count = count;
            this.includeBody = includeBody;
            this.inNames = inNames;
            this.inValues = inValues;
        }
    }
}
