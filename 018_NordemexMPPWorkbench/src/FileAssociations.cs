/*
 * Registers file extensions so that opening them starts the workbench executable, and can restore
 * the handler an extension had before. Config's constructor calls AssignUnassignedAssociations at
 * startup. For each extension it asks AssociationExists about the machine-wide view and the
 * per-user view, and only when both say no does it write a per-user registration through
 * RegisterFileAssociation. Registration keeps a foreign previous handler name under
 * PreANWBHandler, which RevertFileAssociation copies back as the default.
 */
using System;
using System.Linq;

using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;

using Microsoft.Win32;
using System.IO;

namespace Nordemex.MPP.Workbench
{
    public class FileAssociations
    {
        public const string HandlerForUDX = "NordemexNetezzaWorkbench.UDX";
        public const string HandlerForSQL = "NordemexNetezzaWorkbench.SQL";
        public const string HandlerForNHS = "NordemexNetezzaWorkbench.Schema";
        public const string HandlerForNWQS = "NordemexNetezzaWorkbench.QuerySet";
        public const string HandlerForPLN = "NordemexNetezzaWorkbench.PlanFile";
        public const string HandlerForNWSPU = "NordemexNetezzaWorkbench.SPUUtilizationData";

        public const string HandlerForUDXDescription = "Nordemex Netezza Workbench UDX File";
        public const string HandlerForSQLDescription = "Nordemex Workbench SQL File";
        public const string HandlerForNHSDescription = "Nordemex Workbench Schema File";
        public const string HandlerForNWQSDescription = "Nordemex Workbench Query Set File";
        public const string HandlerForPLNDescription = "Nordemex Workbench Query Plan File";
        public const string HandlerForNWSPUDescription = "Nordemex Workbench SPU Utilization Data File";

        public const string ContentTypeForUDX = "text/xml";
        public const string ContentTypeForSQL = "text/plain";
        public const string ContentTypeForNHS = "text/xml";
        public const string ContentTypeForNWQS = "text/xml";
        public const string ContentTypeForPLN = "text/plain";
        public const string ContentTypeForNWSPU = "application/anwbspuutilization";


        public const string CurrentUserRoot = @"Software\Classes";
        public const string OpenWithProgidsKeyName = "OpenWithProgids";
        public const string DefaultIconKeyName = "DefaultIcon";
        public const string ShellKeyName = "shell";
        public const string OpenCommandKeyName = "open\\command";
        public const string ContentTypeValueName = "Content Type";
        /// <summary>
        /// Value under the extension key that holds a non-workbench handler name before it is
        /// overwritten.
        /// </summary>
        public const string BackupValueName = "PreANWBHandler";
        /// <summary>
        /// Compared case-insensitively with command lines and handler names to tell whether an
        /// entry points at some copy of the workbench.
        /// </summary>
        public const string ExeName = "Nordemex.NetezzaWorkbench.exe";

        /// <summary>
        /// Per-user associations live under HKCU\Software\Classes; the machine-wide view is
        /// HKEY_CLASSES_ROOT itself. A registry without the per-user key (Mono's, when new) gets it to write in.
        /// </summary>
        private static RegistryKey GetRootKey(bool forThisUserOnly, bool writable)
        {
            // The writable per-user path uses CreateSubKey, so the key is made when absent. The
            // read-only path uses OpenSubKey, which gives null for a missing key, and the callers'
            // try blocks then turn the failure into false.
            return forThisUserOnly
                ? (writable ? Registry.CurrentUser.CreateSubKey(CurrentUserRoot) : Registry.CurrentUser.OpenSubKey(CurrentUserRoot, false))
                : Registry.ClassesRoot.OpenSubKey(string.Empty, writable);
        }

        /// <summary>Inspect the registry and returns <see langword="true"/>
        /// if the extension association already exists in the registry, otherwise
        /// <see langword="false"/>.
        /// </summary>
        public static bool AssociationExists(bool forThisUserOnly, string extension, string handlerName)
        {
            bool retVal = false;

            try
            {
                using (RegistryKey root = GetRootKey(forThisUserOnly, writable: false))
                {
                    using (RegistryKey rootFileType = root.OpenSubKey(extension))
                    {
                        retVal = rootFileType != null;
                    }

                    // An existing extension key already makes the result true. A handler name
                    // narrows it by reading that handler's shell\open\command. A missing handler,
                    // shell or command key throws, and the catch yields false, which lets
                    // registration go ahead.
                    if (retVal && !string.IsNullOrEmpty(handlerName))
                    {
                        using (var rootHandlerType = root.OpenSubKey(handlerName, false))
                        using (var shell = rootHandlerType.OpenSubKey(ShellKeyName, false))
                        using (var open = shell.OpenSubKey(OpenCommandKeyName, false))
                        {
                            string commandLine = StringUtils.Coalesce(open.GetValue(string.Empty), string.Empty).ToString()
                                .ToLower();
                            // if this relates to the workbench executable
                            if (commandLine.Contains(ExeName.ToLower()))
                            {
                                // this should be the executable path
                                string executableName = string.Format("\"{0}\"",
                                Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ExeName).ToLower());

                                // E.g. with base folder c:\wb\ the command must begin with
                                // "c:\wb\nordemex.netezzaworkbench.exe" including the opening
                                // quote. An entry written by a copy in another folder therefore
                                // counts as absent and is rewritten. A command for another program
                                // leaves true, so that program keeps the extension.
                                retVal = commandLine.StartsWith(executableName);
                            }
                        }
                    }
                }
            }
            catch
            {
                retVal = false;
            }
            return retVal;
        }

        /// <summary>Inspect the registry and returns <see langword="true"/>
        /// if the extension association already exists in the registry, otherwise
        /// <see langword="false"/>.
        /// </summary>
        public static bool IsAssociated(bool forThisUserOnly, string extension, string handlerName)
        {
            bool retVal = false;

            try
            {
                using (RegistryKey root = GetRootKey(forThisUserOnly, writable: false))
                {
                    using (RegistryKey rootFileType = root.OpenSubKey(extension)) 
                    {
                        string handlerAssociated = StringUtils.Coalesce(rootFileType.GetValue(string.Empty), string.Empty)
                            .ToString();
                        // The extension's default value names its handler, compared ignoring case.
                        // A missing extension key throws inside the try and leaves false.
                        retVal = string.Compare(handlerAssociated, handlerName, true) == 0;
                    }
                }
            }
            catch
            {
            }
            return retVal;
        }

        /// <summary>Registers the extension and its handler in the registry.
        /// </summary>
        public static void RegisterFileAssociation(bool forThisUserOnly, string extension, string handlerName, 
            string handlerDescription, string contentType, int defaultIcon)
        {
            // Read before anything is written, so the backup is taken only when the extension
            // pointed elsewhere. Re-registering the same handler keeps the earlier backup rather
            // than overwriting it with this handler's name.
            bool isAssociated = IsAssociated(forThisUserOnly, extension, handlerName);

            using (RegistryKey root = GetRootKey(forThisUserOnly, true))
            {
                // check whether the extension association exists
                using (RegistryKey rootFileType = root.CreateSubKey(extension))
                {
                    if (!isAssociated)
                    {
                        // any previous handler?
                        string previousHandler = StringUtils.Coalesce(rootFileType.GetValue(string.Empty), string.Empty).ToString();
                        // An empty default has nothing to restore, and a value naming the
                        // workbench executable is not kept.
                        if (previousHandler.Length > 0 && !previousHandler.ToLower().Contains(ExeName.ToLower()))
                        { // making backup as the handler is not the workbench executable:
                            rootFileType.SetValue(BackupValueName, previousHandler);
                        }
                    }

                    rootFileType.SetValue(string.Empty, handlerName);
                    rootFileType.SetValue(ContentTypeValueName, contentType);
                    using (RegistryKey rootOpenWithProgIds = rootFileType.CreateSubKey(OpenWithProgidsKeyName))
                    {
                        // An empty-valued entry lists the handler among the extension's open-with
                        // choices.
                        rootOpenWithProgIds.SetValue(handlerName, string.Empty);
                    }
                }


                // check whether the handler association exists
                using (RegistryKey rootHandlerType = root.CreateSubKey(handlerName))
                {
                    rootHandlerType.SetValue(string.Empty, handlerDescription);

                    // Built from the running copy's folder, so the icon and command follow
                    // whichever copy registered last.
                    string command = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ExeName);

                    using (RegistryKey defaultIconKey = rootHandlerType.CreateSubKey(DefaultIconKeyName))
                    {
                        // E.g. base folder c:\wb\ and icon 0 give
                        // "c:\wb\Nordemex.NetezzaWorkbench.exe",0.
                        string icon = string.Format("\"{0}\",{1}", command, defaultIcon);
                        defaultIconKey.SetValue(string.Empty, icon);
                    }

                    using (RegistryKey shellKey = rootHandlerType.CreateSubKey(ShellKeyName))
                    {
                        shellKey.SetValue(string.Empty, "open");

                        using (RegistryKey openKey = shellKey.CreateSubKey(OpenCommandKeyName))
                        {
                            // The quoted executable path is the prefix AssociationExists compares
                            // against, and quoting %1 keeps file paths with spaces whole.
                            string commandLine = string.Format("\"{0}\" \"%1\"", command);
                            openKey.SetValue(string.Empty, commandLine);
                        }
                    }
                }
            }
        }

        /// <summary>Looks up the registry for a backup handler and installs it as 
        /// the handler of the supplied type.</summary>
        public static void RevertFileAssociation(bool forThisUserOnly, string extension)
        {
            using (RegistryKey root = GetRootKey(forThisUserOnly, true))
            {
                using (RegistryKey rootFileType = root.CreateSubKey(extension)) // check whether the extension association exists
                {
                    // With no backup stored, the default becomes an empty string. The backup value
                    // stays in place, and CreateSubKey makes the extension key if it is missing.
                    object o = rootFileType.GetValue(BackupValueName);
                    string previousHandler = StringUtils.Coalesce(o, string.Empty).ToString();
                    rootFileType.SetValue(string.Empty, previousHandler);
                }
            }
        }

        /// <summary> Assigns extension to the executable, if there currently is no other one assigned </summary>
        private static void AssignUnassignedAssociation(string extension, string handlerName, string handlerDescription, string contentType, int defaultIcon)
        {
            try
            {
                // The per-user view is the only one written, and any registry failure is swallowed
                // so that startup goes on without the association.
                if (!AssociationExists(false, extension, handlerName) && !AssociationExists(true, extension, handlerName))
                {
                    RegisterFileAssociation(true, extension, handlerName, handlerDescription, contentType, defaultIcon);
                }
            }
            catch
            {
            }
        }

        /// <summary> Assigns nwudx, nhs, nwqs, pln and nwspu extensions to the executable, if they currently have no other ones assigned </summary>
        public static void AssignUnassignedAssociations()
        {
            AssignUnassignedAssociation(".nwudx", HandlerForUDX, HandlerForUDXDescription, "text/xml", 0);
            AssignUnassignedAssociation(".nhs", HandlerForNHS, HandlerForNHSDescription, "text/xml", 0);
            AssignUnassignedAssociation(".nwqs", HandlerForNWQS, HandlerForNWQSDescription, "text/xml", 0);
            AssignUnassignedAssociation(".pln", HandlerForPLN, HandlerForPLNDescription, "text/plain", 0);
            // Each uses icon index 0; only .nwspu takes its content type from a constant, the rest
            // pass literals.
            AssignUnassignedAssociation(".nwspu", HandlerForNWSPU, HandlerForNWSPUDescription, ContentTypeForNWSPU, 0);
        }
    }
}
