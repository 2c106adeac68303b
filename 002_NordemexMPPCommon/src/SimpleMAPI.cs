using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;

namespace Nordemex.MPP.Common
{
    /// <summary>
    /// Stand-in for sending a file by e-mail through the Windows mail client (Simple MAPI), which this
    /// host has not: the attachment is saved where the user chooses instead (zipped when asked).
    /// </summary>
    public static class SimpleMAPI
    {
        public static void EmailFile(IWin32Window owner, string fileName, string attachmentName, bool compress)
        {
            string name = Path.GetFileName(attachmentName);
            using (SaveFileDialog dlg = new SaveFileDialog())
            {
                dlg.Title = "No mail client here: save the attachment";
                dlg.FileName = compress ? Path.ChangeExtension(name, ".zip") : name;
                if (dlg.ShowDialog(owner) != DialogResult.OK)
                    return;
                if (compress)
                    new FileArchiver().CreateZIP(dlg.FileName, new List<string> { fileName }, new List<string> { name }, false);
                else
                    File.Copy(fileName, dlg.FileName, true);
            }
        }
    }
}
