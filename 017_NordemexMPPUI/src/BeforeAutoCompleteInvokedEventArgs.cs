using System;

using Nordemex.MPP.Common;


namespace Nordemex.MPP.UI
{
    public class BeforeAutoCompleteInvokedEventArgs : EventArgs
    {
        public delegate void BeforeAutoCompleteInvokedHandler(Object sender, BeforeAutoCompleteInvokedEventArgs e);

        /// <summary>
        /// Indicates if the background loader of metadata should suspend the retrieval of this information.
        /// Preventing the user from seeing the autocomplete window.
        /// </summary>
        public Boolean AutoCompleteEnabled { get; set; }
        public String ConnectionString { get; set; }
        public ServerFeatures Features { get; set; }
        public VersionInfo Version { get; set; }
        public ISchemaHelper SchemaHelper { get; set; }

        public BeforeAutoCompleteInvokedEventArgs()
        {
            // Enabled by default; a handler must set this false to stop the metadata load.
            AutoCompleteEnabled = true;
            ConnectionString = String.Empty;
            Features = ServerFeatures.None;
            // Defaults to empty strings, not null, so handlers can read Version without a null
            // check.
            Version = new VersionInfo(String.Empty, String.Empty, String.Empty);
            // Stays null unless a handler supplies one.
            SchemaHelper = null;
        }
    }
}
