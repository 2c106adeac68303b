using System;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.Common;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.SocialMedia.FB
{
    /// <summary>
    /// Helper class for working with the Facebook Graph SQL database schema
    /// </summary>	
    public partial class FBSchemaHelper : ISchemaHelper, IDisposable
    {
        /// <summary>
        /// The actual name of this facebook db as displayed in the
        /// object explorer.
        /// </summary>
        public const string FBDbName = "Facebook";
        /// <summary>
        /// Facebook DB id to report for every object.
        /// </summary>
        private const int FBDbID = 1;
        /// <summary>
        /// Facebook Schema to report for every object
        /// </summary>
        private const int FBSchemaID = 1;

        /// <summary>
        /// Raised when the provider needs a fresh password. It is null when nothing is subscribed,
        /// so raising it without a null check throws.
        /// </summary>
        public event NewPasswordNeededDelegate NewPasswordNeeded;

        /// <summary>
        /// Data source for the schema, left open to derived classes.
        /// </summary>
        protected BaseDataProvider provider;

        /// <summary>
        /// Raised after a results script is generated for an entity.
        /// </summary>
        public event EntityScriptCreatedDelegate EntityResultsScriptCreated;
    }
}
