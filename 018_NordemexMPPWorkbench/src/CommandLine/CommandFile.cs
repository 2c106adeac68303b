/*
 * Writes an unattended command to a file as a raw ASCII signature followed by a zip stream opened
 * with the given password, and reads such files back. Load checks the signature before opening the
 * zip from the same stream position. Save and Load must agree on the signature and on the
 * "wbcommand" entry name.
 */
using System;
using System.IO;
using System.Text;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.Workbench.CommandLine
{
    internal class CommandFile
    {
        private const string Signature = "NordemexWorkbenchCommandLineFile";
        /// <summary>
        /// Computed once; its length also sets how many header bytes Load reads.
        /// </summary>
        private static readonly Byte[] signatureBytes = Encoding.ASCII.GetBytes(Signature);

        internal static void Save(UnattendedCmdBase command, string fileName, string password)
        {
            using (var stream = File.Create(fileName))
            {
                // The signature sits outside the archive, so Load can reject a foreign file before
                // touching the zip data.
                stream.Write(signatureBytes, 0, signatureBytes.Length);

                using (var zipStream = FileArchiver.CreateZipStream(stream, false, password))
                {
                    // This entry name must match the one Load requests.
                    FileArchiver.AddZipEntry("wbcommand", zipStream);

                    command.SaveToStream(zipStream);
                }
            }
        }

        internal static UnattendedCmdBase Load(string fileName, string password)
        {
            // Both output writers are passed as null.
            return Load(fileName, password, null, null);
        }

        internal static UnattendedCmdBase Load(string fileName, string password, TextWriter stdOut, TextWriter stdErr)
        {
            UnattendedCmdBase result = null;

            using (var stream = File.OpenRead(fileName))
            {
                var buffer = new Byte[signatureBytes.Length];
                int readCount = stream.Read(buffer, 0, buffer.Length);
                // A file shorter than the signature yields fewer bytes and is rejected here.
                if (readCount != buffer.Length)
                {
                    throw new ApplicationException(
                        String.Format("The file `{0}` is not a valid Workbench command file.", fileName));
                }

                var signature = Encoding.ASCII.GetString(buffer);
                // Any non-zero result means the header differs from the expected signature.
                if (String.Compare(signature, Signature) != 0)
                {
                    throw new ApplicationException(
                            String.Format("The file `{0}` is not a valid Workbench command file.", fileName));
                }

                // The stream is now positioned just past the signature, where Save began the zip
                // data.
                using (var zipStream = FileArchiver.GetZIPFileStream(stream, "wbcommand", password))
                {
                    result = UnattendedCmdBase.LoadFromStream(zipStream, true, stdOut, stdErr);
                }
            }

            return result;
        }
    }
}
