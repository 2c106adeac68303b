namespace Nordemex.MPP.Workbench.ForumsService {
    using System.Diagnostics;
    using System.Runtime.Serialization;
    using System;
    using System.Collections.Generic;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [System.SerializableAttribute()]
    [System.Runtime.Serialization.CollectionDataContractAttribute(Name="ArrayOfString", Namespace="http://www.nordemex.com/", ItemName="string")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    internal class ArrayOfString : System.Collections.Generic.List<string> {
    }
}
