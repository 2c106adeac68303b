using System.IO;
using Nordemex.MPP.Common.Import;
using Nordemex.MPP.Workbench.ImportWizard;

namespace Nordemex.MPP.Workbench
{
    // frmMain's import jobs: import files, transfer tables, re-code a text file, convert a data file.
    public partial class frmMain
    {
        partial void ImportFiles(string connectionString, ref bool started)
        {
            ImporterMulti.ImportFiles(connectionString);
            started = true;
        }

        partial void TransferTables(string connectionString, ref bool started)
        {
            ImporterDB.Import(connectionString);
            started = true;
        }

        partial void RecodeFile(ref bool started)
        {
            FileRecoder.RecodeFile();
            started = true;
        }

        partial void ConvertFile(string fileName, ref bool started)
        {
            string ext = Path.GetExtension(fileName).ToLower();
            Convertor.ConvertFile(fileName, ext == ".zip" ? ImportHelperBase.FileKind.Archive
                : ext == ".xls" || ext == ".xlsx" ? ImportHelperBase.FileKind.Excel : ImportHelperBase.FileKind.CSV);
            started = true;
        }
    }
}
