namespace Nordemex.MPP.Netezza.Properties
{
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;
        private static global::System.Globalization.CultureInfo resourceCulture;

        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("Nordemex.MPP.Netezza.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get { return resourceCulture; }
            set { resourceCulture = value; }
        }

        internal static string DefaultCodeSnippets
        {
            get { return ResourceManager.GetString("DefaultCodeSnippets", resourceCulture); }
        }

        internal static global::System.Drawing.Bitmap Abort
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Abort", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Copy
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Copy", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Cut
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Cut", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Database
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Database", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Execute
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Execute", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Info
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Info", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Paste
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Paste", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap ProgressMain
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ProgressMain", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap ProgressStatusBar
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ProgressStatusBar", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Redo
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Redo", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Refresh
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Refresh", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Save
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Save", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Search
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Search", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Undo
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Undo", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap user
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("user", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Folder
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Folder", resourceCulture))); }
        }

        internal static global::System.Drawing.Bitmap Table
        {
            get { return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Table", resourceCulture))); }
        }
    }
}
