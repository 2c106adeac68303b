/*
 * Extends the syntax editor with autocomplete control. A handler created with the editor is
 * attached to the SQL language's IntellisenseActivated event, and hosts decide whether each
 * autocomplete proceeds through two events. EnableInternalAutocomplete stores a flag and
 * subscribes or unsubscribes the handler. RestoreHanlders resubscribes it only while that flag is
 * set. InvokeBeforeAutoCompleteInvoked builds the args that carry the decision.
 */
using System;

namespace Nordemex.MPP.UI
{
    public class MySyntaxEditor2 : MySyntaxEditor
    {
        public MySyntaxEditor2()
        {
            acHandler = new AutoCompleteHandler(this);
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);

            if (disposing)
            {
                // The handler is disposed only on explicit disposal, and only after the base
                // editor has run its own disposal.
                acHandler.Dispose();
            }
        }

        internal event BeforeAutoCompleteInvokedEventArgs.BeforeAutoCompleteInvokedHandler BeforeAutoCompleteInvoked;
        
        internal event EventHandler GenericBeforeAutoCompleteInvoked;
        
        private bool internalAutoCompleteEnabled = true;

        public void EnableInternalAutocomplete(bool enable)
        {
            internalAutoCompleteEnabled = enable;

            if(this.Document != null && this.Document.Language != null && this.Document.Language is SQLSyntaxLanguage)
            {
                // Removal with a new delegate instance works because delegates compare equal when
                // their target and method match.
                if (enable)
                    ((this.Document.Language as SQLSyntaxLanguage)).IntellisenseActivated += new IntellisenseActivatedEventHandler(acHandler.IntellisenseActivated);
                else
                    ((this.Document.Language as SQLSyntaxLanguage)).IntellisenseActivated -= new IntellisenseActivatedEventHandler(acHandler.IntellisenseActivated);
            }
        }
       
        internal BeforeAutoCompleteInvokedEventArgs InvokeBeforeAutoCompleteInvoked()
        {
            var e = new BeforeAutoCompleteInvokedEventArgs();
            if ((this.BeforeAutoCompleteInvoked != null) || (this.GenericBeforeAutoCompleteInvoked != null))
            {
                // At most one event is raised: the typed event takes precedence, and the generic
                // one fires only when the typed event has no subscriber.
                if (this.BeforeAutoCompleteInvoked != null)
                { 
                    this.BeforeAutoCompleteInvoked(this, e);
                }
                else if (this.GenericBeforeAutoCompleteInvoked != null)
                { 
                    this.GenericBeforeAutoCompleteInvoked(this, e);
                }
            }
            else
            {
                 // With no subscriber to either event, autocomplete is reported as disabled.
                 e.AutoCompleteEnabled = false;
            }

            return e;
        }

        internal void RestoreHanlders()
        {
            if (internalAutoCompleteEnabled)
            {
                // Document must already be set, since only Language is null-checked here.
                if (this.Document.Language != null && this.Document.Language is SQLSyntaxLanguage)
                {                    
                    ((this.Document.Language as SQLSyntaxLanguage)).IntellisenseActivated += new IntellisenseActivatedEventHandler(acHandler.IntellisenseActivated);
                }
            }
        }

        AutoCompleteHandler acHandler;
    }
}
