/*
 * Gives the tests one start-up routine. The static constructor installs the metadata, registers
 * the engines, sets a display when none is set and makes Config.Cfg the program's Config. Init
 * only triggers that constructor, and Get and Call reach private fields and methods by name
 * through reflection.
 */
using System;
using System.IO;
using System.Reflection;
using Nordemex.MPP.Common;
using Nordemex.MPP.Workbench;

namespace Nordemex.MPP.Tests.WbTools
{
    /// <summary>Start-up as the program does it, with the program's own Config (not the tests' BaseConfig) as Config.Cfg.</summary>
    internal static class ToolsSetup
    {
        static ToolsSetup()
        {
            TestSettings.Init();
            OdbcMetaData.OdbcMetaDataResource.Install();
            Engines.Register();
            if (Environment.GetEnvironmentVariable("DISPLAY") == null) Environment.SetEnvironmentVariable("DISPLAY", ":99");
            // Clears BaseConfig's private static cfg when it holds another type, so the Config.Cfg
            // read below can build the program's own.
            if (!(BaseConfig.Cfg is Config))
                typeof(BaseConfig).GetField("cfg", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            Config cfg = Config.Cfg;
        }

        public static void Init() { }

        public static string TempDir() => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "nmtools" + Guid.NewGuid().ToString("N"))).FullName;

        public static object Get(object o, string name) =>
            o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(o);

        public static object Call(object o, string name, params object[] args) =>
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).Invoke(o, args);
    }
}
