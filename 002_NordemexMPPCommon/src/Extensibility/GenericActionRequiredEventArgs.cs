using System;

namespace Nordemex.MPP.Common.Extensibility
{
    ///<summary>
    /// Base Event args class for making an Action available from the Generic Extensions.
    ///</summary>
    public class GenericActionRequiredEventArgs : EventArgs
    {
        ///<summary>
        /// The Action associated with this event.
        ///</summary>
        public GenericAction Action { get; private set; }
     
        ///<summary>
        /// Overloaded CTOR to initialize this with the required action.
        ///</summary>
        ///<param name="action">The Action associated with this event.</param>
        public GenericActionRequiredEventArgs(GenericAction action)
        {
            // The generic action is fixed at construction and cannot be changed afterwards.
            Action = action;
        }

    }
  
}
