using Nordemex.MPP.Data;

namespace Nordemex.MPP.Workbench
{
    public partial class frmEditDDL
    {
        /// <summary>
        /// Unsaved work of a schema designer found by crash recovery: the schema and the file it was edited as.
        /// </summary>
        public class RecoveryData
        {
            public string FileName { get; set; }
            public DBSchemaDataSet DS { get; set; }
        }
    }
}
