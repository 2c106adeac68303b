using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Import;
using Nordemex.MPP.Workbench.ImportWizard;

namespace Nordemex.MPP.Workbench
{
    // frmMain's import jobs: import files, import a file into a table, transfer tables, re-code a text file, convert a data file.
    public partial class frmMain
    {
        partial void ImportFiles(string connectionString, ref bool started)
        {
            ImporterMulti.ImportFiles(connectionString);
            started = true;
        }

        partial void ImportFile(string connectionString, ref bool started)
        {
            started = true;
            if (dlgConvert.ShowDialog(this) != DialogResult.OK) return;
            ImportHelperBase.FileKind kind = FileKindOf(dlgConvert.FileName);
            if (kind != ImportHelperBase.FileKind.Unknown)
                Importer.ImportFile(connectionString, dlgConvert.FileName, kind);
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
            started = true;
            ImportHelperBase.FileKind kind = FileKindOf(fileName);
            if (kind != ImportHelperBase.FileKind.Unknown)
                Convertor.ConvertFile(fileName, kind);
        }

        /// <summary>
        /// Archives, Excel and .csv files by their extension; for another text file (.txt) the user says
        /// whether its fields are delimited or of fixed width. Unknown when the choice is cancelled.
        /// </summary>
        private ImportHelperBase.FileKind FileKindOf(string fileName)
        {
            string ext = Path.GetExtension(fileName).ToLower();
            if (ext == ".zip")
                return ImportHelperBase.FileKind.Archive;
            if (ext == ".xls" || ext == ".xlsx")
                return ImportHelperBase.FileKind.Excel;
            if (ext == ".csv")
                return ImportHelperBase.FileKind.CSV;
            var kinds = new List<string> { "CSV File", "Fixed Width Columns File" };
            using (var frm = new frmSelectValue(kinds, "Select file type", "Please select the type of the text file", kinds[0], null))
                if (frm.ShowDialog(this) != DialogResult.OK)
                    return ImportHelperBase.FileKind.Unknown;
                else
                    return frm.SelectedValue == kinds[0] ? ImportHelperBase.FileKind.CSV : ImportHelperBase.FileKind.FixedWidth;
        }
    }
}
