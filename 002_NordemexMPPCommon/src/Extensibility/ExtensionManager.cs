/*
 * Loads extension classes from plugin assembly files by reflection, creates them, and hooks the
 * host's callbacks onto their events; it also reports which optional features an extension has by
 * testing which versioned interfaces it implements. Create and CreateGeneric share three pieces of
 * static state: a cache of loaded assemblies keyed by lower-cased full path, the list of folders
 * that plugins were loaded from, and a flag that keeps the AssemblyResolve handler from being
 * added twice. The resolve handler searches only those recorded folders, so a plugin's dependency
 * can be found only after a plugin from that folder has been created. Errors are logged and then
 * rethrown or swallowed, depending on the silent flag.
 */
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Nordemex.MPP.Common.Config;
using static Nordemex.MPP.Common.Utilities;

namespace Nordemex.MPP.Common.Extensibility
{
    ///<summary>
    /// Helper class for loading Extensions.
    ///</summary>
    public static class ExtensionManager
    {
        /// <summary>
        /// Set by the first Create or CreateGeneric call, so the resolve handler is added to the
        /// app domain once and not once per extension.
        /// </summary>
        private static bool subscribedToEvents = false;
        /// <summary>
        /// Keys are lower-cased full paths, so "C:\Ext\A.dll" and "c:\ext\a.dll" share one entry
        /// and the file is loaded through this cache only once.
        /// </summary>
        private static Dictionary<string, Assembly> loadedAssemblies = new Dictionary<string, Assembly>();
        /// <summary>
        /// Folders holding created extension assemblies, compared without regard to case and
        /// searched in insertion order by the resolve handler.
        /// </summary>
        private static List<string> pluginPaths = new List<string>();

        /// <summary>
        /// Lower-cases the name so that lookups match the keys stored by the loaders; on a miss,
        /// TryGetValue leaves asm null.
        /// </summary>
        private static Assembly GetLoaded(string asmName)
        {
            Assembly asm = null;
            loadedAssemblies.TryGetValue(asmName.ToLower(), out asm);
            return asm;
        }

        /// <summary>
        /// This function creates an Extension from the registry entry.
        /// </summary>
        /// <param name="info">The metadata from the registry.</param>
        /// <param name="silent">If set to true, the function will not throw any exceptions encountered.</param>
        /// <param name="onContextRequired">Event hook for the Extension to call back when it needs information like Connection String.</param>
        /// <param name="onActionRequired">Event hook for the Extension to call back when it needs Actions performed.</param>
        /// <returns>An IQAExtension or NULL.</returns>
        public static IQAExtension Create(ExtensionInfo info, bool silent, ContextRequiredDelegate onContextRequired, ActionRequiredDelegate onActionRequired)
        {
            IQAExtension ext = null;
            try
            {
                string assemblyPath = info.FileName;
                // A missing or empty file name returns null without an exception, even when silent
                // is false.
                if (string.IsNullOrEmpty(assemblyPath) || !FileUtils.FileExists(assemblyPath))
                {
                    return ext;
                }

                // A relative path is made absolute against the current directory, so the cache key
                // and the recorded folder are absolute paths.
                if (!Path.IsPathRooted(assemblyPath))
                {
                    assemblyPath = Path.GetFullPath(assemblyPath);
                }
                if (!subscribedToEvents)
                {
                    subscribedToEvents = true;
                    AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
                }

                // The folder is recorded before the assembly loads, so resolve requests raised
                // while loading or constructing the extension can already search it.
                string thisPath = Path.GetDirectoryName( assemblyPath );
                if( pluginPaths.FirstOrDefault( s => string.Compare( s, thisPath, true ) == 0 ) == null )
                { 
                    pluginPaths.Add( thisPath );
                }
                Assembly asm = GetLoaded(assemblyPath);
                if (asm == null)
                {
                    asm = Assembly.LoadFile(assemblyPath);
                    if (asm != null)
                    {
                        loadedAssemblies[assemblyPath.ToLower()] = asm;
                    }
                }
                // Looks up the configured class name in the assembly.
                Type type = asm.GetType(info.ClassName);
                ConstructorInfo ctor = type.GetConstructor(new Type[] { });
                if (ctor == null)
                {
                    // Fallback when there is no public parameterless constructor: a non-public
                    // instance constructor taking one StringDictionary, which receives the
                    // extension's title and registry location.
                    ctor = type.GetConstructor(
                            BindingFlags.NonPublic | BindingFlags.Instance,
                            null,
                            new Type[] {typeof (StringDictionary)},
                            new ParameterModifier[] {});

                    if (ctor != null)
                    // Assume no parameterless constructor is supported, just call with the extra params.
                    {
                        // StringDictionary stores keys in lower case, so the extension reads them
                        // back as "title" and "reglocation".
                        StringDictionary extensionRegInfo = new StringDictionary();
                        extensionRegInfo["title"] = info.Title;
                        extensionRegInfo["reglocation"] = info.RegLocation;
                        ext = (IQAExtension)ctor.Invoke(new object[] { extensionRegInfo });
                    }
                    else
                    {
                        // Thrown into the catch below, which logs it and rethrows it only when
                        // silent is false.
                        throw new ApplicationException("The class does not have a public default ctor");
                    }
                }
                else
                {
                    ext = (IQAExtension) ctor.Invoke( new object[] {} );
                }
                // The host handlers are attached only after construction, so events raised inside
                // the constructor reach no host handler.
                ext.ContextRequired += onContextRequired;
                ext.PerformAction += onActionRequired;
            }
            catch (Exception e)
            {
                // When silent, the error is logged and the method returns what ext held at the
                // time of the failure, usually null.
                Log.error(e);
                if (!silent)
                {
                    // The bare throw keeps the original stack trace.
                    throw;
                }
            }
            return ext;
        }

        /// <summary>
        /// This function creates an Generic Extension from the registry entry.
        /// </summary>
        /// <param name="info">The metadata from the registry.</param>
        /// <param name="silent">If set to true, the function will not throw any exceptions encountered.</param>
        /// <param name="onActionRequired">Event hook for the Extension to call back when it needs Actions performed.</param>
        /// <returns>An IGenericExtension or NULL.</returns>
        public static IGenericExtension CreateGeneric(ExtensionInfo info, bool silent, GenericActionRequiredDelegate onActionRequired)
        {
            // Follows the same loading steps as Create, but only PerformAction is hooked, because
            // the generic interface has no ContextRequired event.
            IGenericExtension ext = null;
            try
            {
                string assemblyPath = info.FileName;
                if (string.IsNullOrEmpty(assemblyPath) || !FileUtils.FileExists(assemblyPath))
                {
                    return ext;
                }

                if (!Path.IsPathRooted(assemblyPath))
                {
                    assemblyPath = Path.GetFullPath(assemblyPath);
                }
                if (!subscribedToEvents)
                {
                    subscribedToEvents = true;
                    AppDomain.CurrentDomain.AssemblyResolve += CurrentDomain_AssemblyResolve;
                }

                string thisPath = Path.GetDirectoryName(assemblyPath);
                if (pluginPaths.FirstOrDefault(s => string.Compare(s, thisPath, true) == 0) == null)
                {
                    pluginPaths.Add(thisPath);
                }
                Assembly asm = GetLoaded(assemblyPath);
                if (asm == null)
                {
                    asm = Assembly.LoadFile(assemblyPath);
                    if (asm != null)
                    {
                        loadedAssemblies[assemblyPath.ToLower()] = asm;
                    }
                }
                Type type = asm.GetType(info.ClassName);
                // Only a public parameterless constructor is looked up here; there is no
                // StringDictionary fallback as in Create.
                ConstructorInfo ctor = type.GetConstructor(new Type[] { });
                ext = (IGenericExtension) ctor.Invoke( new object[] {} );
                ext.PerformAction += onActionRequired;
            }
            catch (Exception e)
            {
                Log.error(e);
                if (!silent)
                {
                    throw;
                }
            }
            return ext;
        }

        /// <summary>
        /// Handles failed assembly loads by looking for "&lt;simple name&gt;.dll" in each recorded
        /// plugin folder; returning null lets the runtime report its usual load failure.
        /// </summary>
        static Assembly CurrentDomain_AssemblyResolve(object sender, ResolveEventArgs args)
        {
            Log.enter("CurrentDomain_AssemblyResolve(`{0}`)", args.Name);
            Assembly assembly = null;
            try
            {
                string resolvedAssemblyPath = args.Name;
                if (!string.IsNullOrEmpty(resolvedAssemblyPath))
                {
                    int commaPos = resolvedAssemblyPath.IndexOf(',');
                    if (commaPos > 0)
                    {
                        resolvedAssemblyPath = resolvedAssemblyPath.Remove(commaPos);
                    }
                    resolvedAssemblyPath = Path.GetFileName(resolvedAssemblyPath);

                    string ext = Path.GetExtension(resolvedAssemblyPath);
                    if( string.IsNullOrEmpty( ext ) || string.Compare( ext, ".dll", true ) != 0 )
                    {
                        resolvedAssemblyPath += ".dll";
                    }

                    // The first folder, in the order recorded, that holds a loadable file wins; if
                    // a load yields null, the search moves on to the next folder.
                    foreach (string path in pluginPaths)
                    {
                        string fullPath = Path.Combine(path, resolvedAssemblyPath);
                        if (File.Exists(fullPath))
                        {
                            assembly = GetLoaded(fullPath);
                            if (assembly == null)
                            {
                                assembly = Assembly.LoadFile(fullPath);
                                if (assembly != null)
                                {
                                    loadedAssemblies[fullPath.ToLower()] = assembly;
                                }
                            }
                            if (assembly != null)
                            {
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are logged and swallowed so that the resolve event returns null instead
                // of throwing into the runtime's load.
                Log.error(e);
            }
            Log.leave("CurrentDomain_AssemblyResolve() {0} resolved!", assembly==null ? "NOT" : string.Empty);
            return assembly;
        }

        /// <summary>
        /// Checks whether an extension supports a certain feature.
        /// </summary>
        /// <param name="extension">The installed extension.</param>
        /// <param name="feature">The current feature </param>
        /// <returns>True, if the feature is supported. False, otherwise.</returns>
        public static bool Supports(this IQAExtension extension, QAExtensionFeatures feature)
        {
            // Each feature maps to the interface version that introduced it; the interfaces are
            // tested one by one, so an extension may implement any mix of them. Values not listed
            // return false.
            switch (feature)
            {
                case QAExtensionFeatures.Base:
                    return true;

                case QAExtensionFeatures.ObjectContextMenus:
                case QAExtensionFeatures.ResultsContextMenus:
                case QAExtensionFeatures.EditorContextMenus:
                case QAExtensionFeatures.ToolbarItems:
                case QAExtensionFeatures.OptionsDialog:
                case QAExtensionFeatures.TitleAbbreviation:
                    return extension is IQAExtension2;

                case QAExtensionFeatures.OptionsVisibility:
                case QAExtensionFeatures.NoConfigInRegistry:
                    return extension is IQAExtension3;

                case QAExtensionFeatures.VersionDependentTitle:
                case QAExtensionFeatures.TopLevelMenu:
                    return extension is IQAExtension4;
            }
            return false;
        }

        /// <summary>
        /// Checks whether a generic extension supports the current feature.
        /// </summary>
        /// <param name="extension">The installed extension.</param>
        /// <param name="feature">The current feature </param>
        /// <returns>True, if the feature is supported. False, otherwise.</returns>
        public static bool Supports(this IGenericExtension extension, GenericExtensionFeatures feature)
        {
            // Base is the only generic feature; any other value returns false.
            switch (feature)
            {
                case GenericExtensionFeatures.Base:
                    return true;
            }
            return false;
        }
    }
}
