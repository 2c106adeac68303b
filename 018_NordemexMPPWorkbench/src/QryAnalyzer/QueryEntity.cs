/*
 * Keeps a query's file path and display name. Name falls back to the file name without its
 * extension until one is set. SyncNameWFileName rebuilds the path from that name, keeping the
 * directory and extension.
 */
using System;
using System.IO;

using System.Xml.Serialization;

namespace Nordemex.MPP.Workbench.QryAnalyzer
{
    [Serializable]
    class QueryEntity
    {
        public const string defaultNewFileName = "Untitled";
        public const string defaultFileExtension = "sql";

        private string filename;
        public string Filename
        {
            get
            {
                return filename;
            }
            set
            {
                filename = value;
            }
        }

        private string name;
        public string Name
        {
            get
            {
                // With no explicit name, a filename of "C:\q\report.sql" gives "report".
                if (name == null)
                    return System.IO.Path.GetFileNameWithoutExtension(filename);
                return name;
            }
            set
            {
                name = value;
            }
        }

        public void SyncNameWFileName()
        {
            String dir = Path.GetDirectoryName(filename);

            String ext = Path.GetExtension(filename);
            // Only an explicitly set name renames the path: name "sales" turns "C:\q\report.sql"
            // into "C:\q\sales.sql".
            if (ext != null && name != null)
            {      
                filename = Path.Combine(dir, String.Format("{0}{1}", name, ext));
            }
        }

        private bool isNew = true;

        /// <summary>
        /// Not written by XmlSerializer, so a deserialized entry keeps the initial value true.
        /// </summary>
        [XmlIgnore]
        public bool IsNew
        {
            get { return isNew; }
            set { isNew = value; }
        }

    }
}
