namespace Nordemex.MPP.Workbench.ForumsService {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
    [System.Runtime.Serialization.DataContractAttribute(Namespace="http://www.nordemex.com/")]
    internal class SearchResponseBody {
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public bool SearchResult;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public int format;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=2)]
        public byte[] results;
        
        [System.Runtime.Serialization.DataMemberAttribute(Order=3)]
        public int matchCount;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=4)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=5)]
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values;
        
        [System.Runtime.Serialization.DataMemberAttribute(EmitDefaultValue=false, Order=6)]
        public string errorMessage;
        
        public SearchResponseBody() {
        }
        
        public SearchResponseBody(bool SearchResult, int format, byte[] results, int matchCount, Nordemex.MPP.Workbench.ForumsService.ArrayOfString names, Nordemex.MPP.Workbench.ForumsService.ArrayOfString values, string errorMessage) {
            this.SearchResult = SearchResult;
            this.format = format;
            this.results = results;
            this.matchCount = matchCount;
            this.names = names;
            this.values = values;
            this.errorMessage = errorMessage;
        }
    }
}
