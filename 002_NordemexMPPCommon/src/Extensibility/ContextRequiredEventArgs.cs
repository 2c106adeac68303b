using System;
using System.Collections.Generic;
using System.Windows.Forms;
using static Nordemex.MPP.Common.SchemaEntities;
using Nordemex.MPP.Common.Config;

namespace Nordemex.MPP.Common.Extensibility
{
    ///<summary>
    /// Event args class for making pre-requisites available to the Extensions.
    ///</summary>
    public class ContextRequiredEventArgs : EventArgs
    {
        ///<summary>
        /// ConnectionString associated with the current connection.
        ///</summary>
        public string ConnectionString { get; set; }

        ///<summary>
        /// Information about the Database of the currently selected tree node.
        ///</summary>
        public DatabaseInfo SelectedDB { get; set; }

        ///<summary>
        /// Information about the currently selected tree node in QA.
        ///</summary>
        public NodeTag SelectedObject { get; set; }

        ///<summary>
        /// Information about the version of the connected server.
        ///</summary>            
        public VersionInfo Version { get; set; }

        ///<summary>
        /// Indicates whether the identifiers are stored in sql server as lower case or not.
        ///</summary>        
        public bool IsLowerCaseServer { get; set; }

        ///<summary>
        /// Indicates whether the identifiers are case sensitive or not.
        ///</summary>        
        public bool IsCaseSensitiveServer { get; set; }

        ///<summary>
        /// List of databases in the current connection.
        ///</summary>
        public List<DatabaseInfo> Databases { get; private set; }

        ///<summary>
        /// Info for the current database.
        ///</summary>
        public DatabaseInfo CurrentDB { get; set; }

        /// <summary>
        /// The main form.
        /// </summary>
        public Form OwnerForm { get; set; }

        /// <summary>
        /// Connection information of the current connection.
        /// </summary>
        public ConnectionInfo ConnectionEntry { get; set; }

        /// <summary>
        /// Server features supported.
        /// </summary>
        public ServerFeatures SupportedFeatures { get; set; }

        /// <summary>
        /// Server tools supported.
        /// </summary>
        public Tools SupportedTools { get; set; }

        /// <summary>
        /// Commentable objects
        /// </summary>
        public CommentableObjects CommentableObjectTypes { get; set; }

        /// <summary>
        /// User Group Attributes supported by the server.
        /// </summary>
        public UserGroupAttribute SupportedGroupAttributes { get; set; }

        /// <summary>
        /// User Attributes supported by the server.
        /// </summary>
        public UserGroupAttribute SupportedUserAttributes { get; set; }
        
        #region C-tor

        /// <summary>
        /// Default C-tor.
        /// </summary>
        public ContextRequiredEventArgs()
        {
            // Every property is reset here so an extension that reads the args before the host
            // fills them sees empty or null values, not stale ones.
            ConnectionString = string.Empty;
            SelectedDB = null;
            SelectedObject = null;
            Version = null;
            IsLowerCaseServer = false;
            // Case sensitivity defaults to true, so identifiers keep their exact spelling in
            // quoting until the host states otherwise.
            IsCaseSensitiveServer = true;
            // Databases has a private setter and always starts as an empty list, so callers add to
            // it rather than replace it and never get null.
            Databases = new List<DatabaseInfo>();
            CurrentDB = null;
            OwnerForm = null;
            ConnectionEntry = null;
        }

        #endregion C-tor

        #region Member Functions

        /// <summary>
        /// Gets the Identifier in proper case based on whether the server stores identifiers in lowercase or uppercase.
        /// </summary>
        /// <param name="identifier">Identifier to convert.</param>
        /// <returns>Identifier in proper case.</returns>
        public string GetInProperCase(string identifier)
        {
            // A null identifier throws here. Otherwise the server's case rule decides: a lower
            // case server turns "Orders" into "orders", any other server turns it into "ORDERS".
            return IsLowerCaseServer ? identifier.ToLower() : identifier.ToUpper();
        }

        /// <summary>
        /// Gets the Identifier in proper case based on whether the server stores identifiers in lowercase or uppercase.
        /// Encloses the identifier in quotes if required when used as an identifier.
        /// </summary>
        /// <param name="identifier">Identifier to convert.</param>
        /// <returns>Properly formatted identifier.</returns>
        public string GetPreparedIdentifier(string identifier)
        {
            // The case is folded before quoting, so the quoting check sees the identifier as the
            // server would store it.
            return SqlUtils.GetQuotedIdentifier(GetInProperCase(identifier), false, IsLowerCaseServer, IsCaseSensitiveServer);
        }

        #endregion Member Functions
    }
}
