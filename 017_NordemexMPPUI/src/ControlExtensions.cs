/*
 * Extension methods that let editor and grid helpers be called on any Control: GetDatasource goes
 * to GridUtils and the rest go to SQLEditor, passing the control through unchanged.
 */
using System.Windows.Forms;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// The SQL editor and grid helpers in the call form the query analyzer uses (edit.SetText(...)):
    /// each forwards to SQLEditor or GridUtils.
    /// </summary>
    public static class ControlExtensions
    {
        /// <summary>
        /// Does nothing when the control is null or cannot take focus.
        /// </summary>
        public static void FocusControl(this Control c) { if (c != null && c.CanFocus) c.Focus(); }
        public static object GetDatasource(this Control c) { return GridUtils.GetDatasource(c); }
        public static bool IsModified(this Control c) { return SQLEditor.IsModified(c); }
        public static void SetModified(this Control c, bool value) { SQLEditor.SetModified(c, value); }
        public static bool IsReadOnly(this Control c) { return SQLEditor.IsReadOnly(c); }
        public static void ReplaceSelection(this Control c, string s) { SQLEditor.ReplaceSelection(c, s); }
        public static void SetText(this Control c, string s) { SQLEditor.SetText(c, s); }
        public static bool IsEditBox(this Control c) { return SQLEditor.IsEditBox(c); }
        public static void PasteText(this Control c) { SQLEditor.PasteText(c); }
        public static void EnableSyntaxHilite(this Control c, bool value, Nordemex.MPP.Common.DatabaseUtils.DataProviderType providerType) { SQLEditor.EnableSyntaxHilite(c, value, providerType); }
        public static string GetSelectionOrText(this Control c, bool forceAllText) { return SQLEditor.GetSelectionOrText(c, forceAllText); }
    }
}
