/*
 * Compiles a small plugin assembly from source at run time, stores its classes as QA extensions in
 * the settings, and loads them through ExtensionManager.Create. The checks cover a plugin that
 * asks the host for a connection string through an event, and one built through a private
 * constructor taking a StringDictionary. They also cover the entries that make Create return null
 * or throw.
 */
using System;
using System.CodeDom.Compiler;
using System.IO;
using System.Linq;
using Microsoft.CSharp;
using Nordemex.MPP.Common;
using Nordemex.MPP.Common.Config;
using Nordemex.MPP.Common.Extensibility;
using Xunit;

namespace Nordemex.MPP.Tests.Common
{
    [Collection("Registry")]
    public class ExtensionManagerTests
    {
        /// <summary>
        /// Plain raises ContextRequired inside Invoke and keeps the connection string the handler
        /// set as its Description. Registered has only a private StringDictionary constructor and
        /// builds its Title from title and reglocation. NoCtor's only constructor takes an int.
        /// </summary>
        private const string Source = @"
using System.Collections.Generic; using System.Collections.Specialized; using System.Windows.Forms;
using Nordemex.MPP.Common; using Nordemex.MPP.Common.Extensibility;
namespace NmPlugin {
  public class Plain : IQAExtension {
    public event ContextRequiredDelegate ContextRequired;
    public event ActionRequiredDelegate PerformAction;
    string asked = ""none"";
    public virtual string Title { get { return ""Plain""; } }
    public string Description { get { return asked; } }
    public string Copyright { get { return ""(c)""; } }
    public void ShowInfo(IWin32Window owner) { }
    public List<ToolStripItem> GetMainMenus(DatabaseUtils.DataProviderType providerType) { return null; }
    public void CheckControls(DatabaseUtils.DataProviderType providerType, DBNodeTag db, NodeTag obj) { }
    public void Invoke(string cs, Form sender, Form mainForm, DBNodeTag db, NodeTag obj) {
      var e = new ContextRequiredEventArgs(); ContextRequired(this, e); asked = e.ConnectionString; }
    public void Dispose() { }
  }
  public class Registered : Plain {
    readonly StringDictionary info;
    Registered(StringDictionary info) { this.info = info; }
    public override string Title { get { return info[""title""] + ""@"" + info[""reglocation""]; } }
  }
  public class NoCtor : Plain { public NoCtor(int x) { } }
}";

        /// <summary>
        /// Static and Lazy, so the plugin is compiled once, on first use, into its own temp folder
        /// and shared by both tests. The references give the compiler the assembly that defines
        /// IQAExtension plus the framework assemblies the source uses.
        /// </summary>
        private static readonly Lazy<string> Dll = new Lazy<string>(() =>
        {
            var dir = Path.Combine(Path.GetTempPath(), "nmplugin" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            var p = new CompilerParameters(new[] { typeof(IQAExtension).Assembly.Location, "System.dll", "System.Drawing.dll", "System.Data.dll", "System.Windows.Forms.dll" },
                Path.Combine(dir, "NmPlugin.dll"));
            var result = new CSharpCodeProvider().CompileAssemblyFromSource(p, Source);
            // Fails with the compiler's messages if any error that is not a warning is reported,
            // before a test tries to load the DLL.
            Assert.Empty(result.Errors.Cast<CompilerError>().Where(e => !e.IsWarning).Select(e => e.ToString()));
            return p.OutputAssembly;
        });

        public ExtensionManagerTests() { TestSettings.Init(); }

        [Fact]
        public void PluginInTheSettingsIsLoadedAndAsksTheHost()
        {
            var cfg = new TestConfig();
            // Cleared so the two entries added here are the only ones saved.
            cfg.Extensions.QAExtensions.Clear();
            cfg.Extensions.QAExtensions.Add(new ExtensionInfo { Title = "Plain", FileName = Dll.Value, ClassName = "NmPlugin.Plain", Enabled = true });
            cfg.Extensions.QAExtensions.Add(new ExtensionInfo { Title = "Reg", FileName = Dll.Value, ClassName = "NmPlugin.Registered", Enabled = true });
            cfg.Save();
            // Saving and reading through a new config makes Create work on the entries as stored,
            // including the RegLocation used below.
            var infos = new TestConfig().Extensions.QAExtensions;

            // This handler is what the plugin's ContextRequired event reaches, so Invoke leaves
            // cs-from-host in Description.
            var plain = ExtensionManager.Create(infos.Single(i => i.Title == "Plain"), false, (s, e) => e.ConnectionString = "cs-from-host", null);
            Assert.Equal("Plain", plain.Title);
            Assert.True(plain.Supports(QAExtensionFeatures.Base));
            Assert.False(plain.Supports(QAExtensionFeatures.ToolbarItems)); // needs IQAExtension2
            plain.Invoke(null, null, null, null, null);
            Assert.Equal("cs-from-host", plain.Description);

            var reg = infos.Single(i => i.Title == "Reg");
            // Reg@ plus RegLocation shows that Create passes the entry's title and registry
            // location into Registered's dictionary constructor.
            Assert.Equal("Reg@" + reg.RegLocation, ExtensionManager.Create(reg, false, null, null).Title);
        }

        [Fact]
        public void BadEntriesGiveNullOrThrow()
        {
            Assert.Null(ExtensionManager.Create(new ExtensionInfo { FileName = Dll.Value + ".missing", ClassName = "NmPlugin.Plain" }, false, null, null));
            var unknown = new ExtensionInfo { FileName = Dll.Value, ClassName = "NmPlugin.Unknown" };
            // For a class that is not in the DLL, true makes Create return null, while false lets
            // it throw.
            Assert.Null(ExtensionManager.Create(unknown, true, null, null));
            Assert.ThrowsAny<Exception>(() => ExtensionManager.Create(unknown, false, null, null));
            // A class whose only constructor takes an int is reported as an ApplicationException.
            Assert.Throws<ApplicationException>(() => ExtensionManager.Create(new ExtensionInfo { FileName = Dll.Value, ClassName = "NmPlugin.NoCtor" }, false, null, null));
        }
    }
}
