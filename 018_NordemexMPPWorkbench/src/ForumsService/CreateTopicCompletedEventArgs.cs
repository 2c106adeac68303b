namespace Nordemex.MPP.Workbench.ForumsService {
    using System;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class CreateTopicCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] results;
        
        public CreateTopicCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
                this.results = results;
        }
        
        public int format {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.results[0]));
            }
        }
        
        public byte[] data {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.results[1]));
            }
        }
        
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Nordemex.MPP.Workbench.ForumsService.ArrayOfString)(this.results[2]));
            }
        }
        
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Nordemex.MPP.Workbench.ForumsService.ArrayOfString)(this.results[3]));
            }
        }
        
        public string errorMessage {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.results[4]));
            }
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.results[5]));
            }
        }
    }
}
