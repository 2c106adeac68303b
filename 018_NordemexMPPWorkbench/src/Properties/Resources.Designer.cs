namespace Nordemex.MPP.Workbench.Properties
{
    using System.Drawing;

    /// <summary>The Workbench's images, read from the embedded Resources.resx (generated style).</summary>
    internal class Resources
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("Nordemex.MPP.Workbench.Properties.Resources", typeof(Resources).Assembly);
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        private static Bitmap Get(string name) { return (Bitmap)ResourceManager.GetObject(name, Culture); }

        internal static Bitmap Abort { get { return Get("Abort"); } }
        internal static Bitmap Copy { get { return Get("Copy"); } }
        internal static Bitmap Cut { get { return Get("Cut"); } }
        internal static Bitmap Database { get { return Get("Database"); } }
        internal static Bitmap Download { get { return Get("Download"); } }
        internal static Bitmap Execute { get { return Get("Execute"); } }
        internal static Bitmap Failed { get { return Get("Failed"); } }
        internal static Bitmap Info { get { return Get("Info"); } }
        internal static Bitmap LookAt { get { return Get("LookAt"); } }
        internal static Bitmap None { get { return Get("None"); } }
        internal static Bitmap ProgressMain { get { return Get("ProgressMain"); } }
        internal static Bitmap ProgressStatusBar { get { return Get("ProgressStatusBar"); } }
        internal static Bitmap Redo { get { return Get("Redo"); } }
        internal static Bitmap Refresh { get { return Get("Refresh"); } }
        internal static Bitmap Remove { get { return Get("Remove"); } }
        internal static Bitmap RunToCursor { get { return Get("RunToCursor"); } }
        internal static Bitmap SP { get { return Get("SP"); } }
        internal static Bitmap Sequence { get { return Get("Sequence"); } }
        internal static Bitmap SortHS { get { return Get("SortHS"); } }
        internal static Bitmap SortUpHS { get { return Get("SortUpHS"); } }
        internal static Bitmap Table { get { return Get("Table"); } }
        internal static Bitmap Upload { get { return Get("Upload"); } }
        internal static Bitmap create_topic { get { return Get("create_topic"); } }
        internal static Bitmap go_to_forum { get { return Get("go_to_forum"); } }
        internal static Bitmap go_to_topic { get { return Get("go_to_topic"); } }
        internal static Bitmap _new { get { return Get("new"); } }
        internal static Bitmap open { get { return Get("open"); } }
        internal static Bitmap reply_to_topic { get { return Get("reply_to_topic"); } }
        internal static Bitmap save { get { return Get("save"); } }
        internal static Bitmap search_forum { get { return Get("search_forum"); } }
        internal static Bitmap search_keyword_forum { get { return Get("search_keyword_forum"); } }
        internal static Bitmap smile { get { return Get("smile"); } }
        internal static Bitmap subscribe_to_forum_yellow { get { return Get("subscribe_to_forum_yellow"); } }
        internal static Bitmap sync_to_list { get { return Get("sync_to_list"); } }
        internal static Bitmap unsubscribe_forum_yellow { get { return Get("unsubscribe_forum_yellow"); } }
    }
}
