/*
 * Answers the schema helper's index and foreign-key queries for FQL tables with new empty
 * collections, whatever object, database or version is passed.
 */
using System.Collections.Generic;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.SchemaEntities;

namespace Nordemex.MPP.SocialMedia.FB
{
    public partial class FBSchemaHelper
    {
        // FQL tables have no indexes or foreign keys: like the primary keys and checks, the lists are empty.
        public Dictionary<long, List<IndexInfo>> GetIndexes(long objectID, long databaseID, VersionInfo version)
        {
            // Every call returns a new instance, so a caller that adds to it changes nothing
            // shared.
            return new Dictionary<long, List<IndexInfo>>();
        }

        public List<IndexInfo> GetIndexesSingleTable(long objectID, long databaseID, VersionInfo version)
        {
            return new List<IndexInfo>();
        }

        public Dictionary<long, List<FKInfo>> GetForeignKeys(long objectID, long dbID, VersionInfo version)
        {
            return new Dictionary<long, List<FKInfo>>();
        }

        public List<FKInfo> GetForeignKeysSingleTable(long objectID, long dbID, VersionInfo version)
        {
            return new List<FKInfo>();
        }

        /// <summary>
        /// With no referencing keys either, no table ever shows as referenced by another.
        /// </summary>
        public List<FKInfo> GetReferencingForeignKeys(long objectID, long dbID, VersionInfo version)
        {
            return new List<FKInfo>();
        }
    }
}
