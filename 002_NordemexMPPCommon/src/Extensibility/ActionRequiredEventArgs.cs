#region Namespaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nordemex.MPP.Common.Config;
using static Nordemex.MPP.Common.SchemaEntities;

#endregion Namespaces

namespace Nordemex.MPP.Common.Extensibility
{
    ///<summary>
    /// Base Event args class for making an Action available from the Extensions.
    ///</summary>
    public class ActionRequiredEventArgs : EventArgs
    {
        ///<summary>
        /// The Action associated with this event.
        ///</summary>
        public QAAction Action { get; private set; }

        ///<summary>
        /// User Property for setting and getting any Tag info.
        ///</summary>
        public object Tag { get; set; }

        ///<summary>
        /// Overloaded CTOR to initialize this with the required action.
        ///</summary>
        ///<param name="action">The Action associated with this event.</param>
        public ActionRequiredEventArgs(QAAction action)
        {
            // The action is fixed when the args are built, because each derived class passes its
            // own QAAction to this constructor.
            Action = action;
        }
    }

    /// <summary>
    /// Event args class for opening new tabs in QA.
    /// </summary>
    public class CreateQueryTabActionEventArgs : ActionRequiredEventArgs
    {
        #region Properties

        /// <summary>
        /// Query Sql to work with.
        /// </summary>
        public string SQL { get; set; }

        /// <summary>
        /// Indicates whether to execute the Sql.
        /// </summary>
        public bool Execute { get; set; }

        /// <summary>
        /// Indicates whether to treat the batch as a single batch instead of splitting it.
        /// </summary>
        public bool ExecuteSingleBatch { get; set; }

        /// <summary>
        /// Indicates whether to execute to a file.
        /// </summary>
        public bool ExecuteToFile { get; set; }

        /// <summary>
        /// Indicates whether the Sql is a Stored Procedure.
        /// </summary>
        public bool IsSP { get; set; }

        /// <summary>
        /// Indicates whether the Sql is a View.
        /// </summary>
        public bool IsView { get; set; }

        /// <summary>
        /// Databases in which to run the query.
        /// </summary>
        public List<string> ExecuteInDBs { get; set; }

        /// <summary>
        /// Name of the tab to create.
        /// </summary>
        public string TabName { get; set; }

        #endregion Properties

        #region C-TOR

        /// <summary>
        /// Sets the Action to CreateQueryTab.
        /// </summary>
        public CreateQueryTabActionEventArgs() : base(QAAction.CreateQueryTab)
        {
            // SQL and TabName start as empty strings rather than null, so the host can test their
            // length without a null check.
            SQL = string.Empty;
            Execute = false;
            ExecuteSingleBatch = false;
            ExecuteToFile = false;
            IsSP = false;
            IsView = false;
            // A null ExecuteInDBs is left for the host to read as "no explicit database list"; it
            // is not replaced with an empty list.
            ExecuteInDBs = null;
            TabName = string.Empty;
        }

        #endregion C-TOR        
    }

    /// <summary>
    /// Event args class for an action requiring the list of objects.
    /// </summary>
    public class GetObjectListActionEventArgs : ActionRequiredEventArgs
    {
        #region Properties

        /// <summary>
        /// Kind of objects to be retreived.
        /// </summary>
        public NodeKind ObjectKind { get; private set; }

        /// <summary>
        /// List of objects.
        /// </summary>
        public List<DBObjectInfo> Objects { get; private set; }

        /// <summary>
        /// Indicates whether to include system objects.
        /// </summary>
        public bool IncludeSystem { get; private set; }

        /// <summary>
        /// DatabaseInfo of the current database.
        /// </summary>
        public DatabaseInfo DB { get; private set; }

        /// <summary>
        /// ObjectID of the current object.
        /// </summary>
        public long ObjectID { get; set; }
        #endregion Properties

        #region C-TOR

        /// <summary>
        /// Sets the Action to GetObjectList.
        /// </summary>
        /// <param name="kind">Kind of objects to be retreived.</param>
        /// <param name="db">DatabaseInfo of the current database.</param>
        /// <param name="includeSystem">Indicates whether to include system objects.</param>
        public GetObjectListActionEventArgs(NodeKind kind, DatabaseInfo db, bool includeSystem)
            : base(QAAction.GetObjectList)
        {
            ObjectKind = kind;
            DB = db;
            // Objects starts as an empty list for the host to fill. Its setter is private, so an
            // extension reads the host's results through this same instance.
            Objects = new List<DBObjectInfo>();
            IncludeSystem = includeSystem;
            // ObjectID starts at zero and is the only settable property, so an extension sets it
            // after construction when the request concerns one object.
            ObjectID = 0;
        }

        #endregion C-TOR
    }
    /// <summary>
    /// Event args class for an action requiring the list of objects to be refreshed.
    /// </summary>
    public class RefreshObjectListActionEventArgs : ActionRequiredEventArgs
    {
        #region Properties

        /// <summary>
        /// Kind of objects to be retreived.
        /// </summary>
        public NodeKind ObjectKind { get; private set; }

        /// <summary>
        /// DatabaseInfo of the current database.
        /// </summary>
        public DatabaseInfo DB { get; private set; }

        /// <summary>
        /// ObjectID of the current object.
        /// </summary>
        public long ObjectID { get; set; }
        #endregion Properties

        #region C-TOR

        /// <summary>
        /// Sets the Action to RefreshObjectList.
        /// </summary>
        /// <param name="kind">Kind of objects to be retreived.</param>
        /// <param name="db">DatabaseInfo of the current database.</param>
        public RefreshObjectListActionEventArgs(NodeKind kind, DatabaseInfo db)
            : base(QAAction.RefreshObjectList)
        {
            ObjectKind = kind;
            DB = db;
            // ObjectID starts at zero and can be set after construction to limit the refresh to
            // one object.
            ObjectID = 0;
        }

        #endregion C-TOR
    }

    /// <summary>
    /// Event args class for executing the ChangeConnectionString action in QA.
    /// </summary>
    public class ChangeConnectionStringEventArgs : ActionRequiredEventArgs
    {
        #region Properties

        /// <summary>
        /// DatabaseName.
        /// </summary>
        public string DB { get; private set; }

        /// <summary>
        /// Server Username.
        /// </summary>
        public string User { get; private set; }

        /// <summary>
        /// Server Password.
        /// </summary>
        public string Password { get; private set; }

        /// <summary>
        /// Any Custom Tokens.
        /// </summary>
        public Dictionary<string, string> CustomTokens { get; private set; }

        #endregion Properties

        #region C-TOR

        /// <summary>
        /// Sets the Action to ChangeConnectionString.
        /// </summary>
        ///<param name="db">DatabaseName.</param>
        ///<param name="user">Server Username.</param>
        ///<param name="password">Server Password.</param>
        ///<param name="custom">Any Custom Tokens.</param>
        public ChangeConnectionStringEventArgs(string db, string user, string password, Dictionary<string, string> custom)
            : base(QAAction.ChangeConnectionString)
        {
            DB = db;
            User = user;
            Password = password;
            // CustomTokens is always a fresh dictionary. Later changes to the caller's dictionary
            // do not reach these args, and a null argument leaves it empty.
            CustomTokens = new Dictionary<string, string>();
            if (custom != null)
            {
                foreach (string key in custom.Keys)
                {
                    // The indexer is used instead of Add, so if a key repeats, the last value wins
                    // instead of throwing.
                    CustomTokens[key] = custom[key];
                }
            }
        }

        #endregion C-TOR
    }
}
