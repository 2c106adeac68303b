namespace Nordemex.MPP.Workbench.ForumsService {
    using System;
    using System.ComponentModel;
    
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    internal class SearchCompletedEventArgs : System.ComponentModel.AsyncCompletedEventArgs {
        
        private object[] resultValues;
        
        public SearchCompletedEventArgs(object[] results, System.Exception exception, bool cancelled, object userState) : 
                base(exception, cancelled, userState) {
                this.resultValues = results;
        }
        
        public int format {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.resultValues[0]));
            }
        }
        
        public byte[] results {
            get {
                this.RaiseExceptionIfNecessary();
                return ((byte[])(this.resultValues[1]));
            }
        }
        
        public int matchCount {
            get {
                this.RaiseExceptionIfNecessary();
                return ((int)(this.resultValues[2]));
            }
        }
        
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString names {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Nordemex.MPP.Workbench.ForumsService.ArrayOfString)(this.resultValues[3]));
            }
        }
        
        public Nordemex.MPP.Workbench.ForumsService.ArrayOfString values {
            get {
                this.RaiseExceptionIfNecessary();
                return ((Nordemex.MPP.Workbench.ForumsService.ArrayOfString)(this.resultValues[4]));
            }
        }
        
        public string errorMessage {
            get {
                this.RaiseExceptionIfNecessary();
                return ((string)(this.resultValues[5]));
            }
        }
        
        public bool Result {
            get {
                this.RaiseExceptionIfNecessary();
                return ((bool)(this.resultValues[6]));
            }
        }
    }
}
