/*
 * Builds SQL, query-plan and code editor controls and then drives them through one static API,
 * whichever of two widget kinds was created. Each factory first tries a SyntaxEditor when the
 * shared config is null or asks for one, and falls back to a RichTextBox when that path is
 * switched off or returns null after a logged exception. Every later helper takes the returned
 * Control and branches on IsRichTextBox; anything that is not a RichTextBox is cast to
 * SyntaxEditor, so only controls made by these factories belong here. The provider type picks the
 * highlighting language at creation and again in EnableSyntaxHilite, and CloneLanguage and Print
 * map by language class, so these four mappings must be kept in step. The nested span indicator
 * types decorate appended notes and warnings, and the nested bookmark type draws numbered
 * bookmarks.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using ActiproSoftware.Drawing;
using ActiproSoftware.SyntaxEditor;
using Nordemex.MPP.Common;
using DataProviderType = Nordemex.MPP.Common.DatabaseUtils.DataProviderType;
using static Nordemex.MPP.Common.Utilities;
using System.Drawing.Printing;
using System.Drawing;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// Holds no state of its own: every method of this class is static and reads shared settings
    /// from Common.BaseConfig.Cfg, which may be null, in which case the built-in defaults set here
    /// are kept.
    /// </summary>
    public class SQLEditor
    {
        /// <summary>
        /// Builds the fallback editor and subscribes each non-null handler. Any exception is logged
        /// and null is returned, which the public factories then hand back to their caller as is.
        /// </summary>
        private static RichTextBox CreateRichTextBox(string name, EventHandler selectionChangedEventHanlder,
            EventHandler enterEventHanlder, EventHandler textChangedEventHanlder, bool wordWrap,
            bool enableSyntaxHilite, EventHandler leaveEventHandler)
        {
            try
            {
                RichTextBox edit = new RichTextBox();

                // With AcceptsTab set, Tab inserts a tab character instead of moving focus to the
                // next control.
                edit.AcceptsTab = true;
                edit.AutoWordSelection = true;
                edit.ShowSelectionMargin = true;
                edit.WordWrap = wordWrap;
                edit.Visible = true;
                edit.Font = new Font("Courier New", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
                // Keeps the selection drawn while the control is unfocused, so a match selected by
                // FindReplace stays visible.
                edit.HideSelection = false;
                edit.Name = name;
                edit.TabIndex = 0;
                edit.Text = String.Empty;
                // Cleared after the text is set so the empty starting content does not count as an
                // edit for IsModified.
                edit.Modified = false;
                edit.RightToLeft = RightToLeft.No;

                // Handlers are optional; a null one is simply not subscribed.
                if (selectionChangedEventHanlder != null)
                    edit.SelectionChanged += selectionChangedEventHanlder;

                if (enterEventHanlder != null)
                    edit.Enter += enterEventHanlder;

                if (leaveEventHandler != null)
                    edit.Leave += leaveEventHandler;

                if (textChangedEventHanlder != null)
                    edit.TextChanged += textChangedEventHanlder;

                return edit;
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed; control then reaches the null return
                // below.
                Log.error(ex);
            }

            return null;
        }

        /// <summary>
        /// Builds the SyntaxEditor variant: a new document and renderer are configured, attached to
        /// the editor, and handlers are wired. On any exception it logs and returns null, which the
        /// public factories take as the signal to fall back to a RichTextBox.
        /// </summary>
        private static SyntaxEditor CreateSyntaxEditor(string name, EventHandler selectionChangedEventHanlder,
            EventHandler enterEventHanlder, EventHandler textChangedEventHanlder, bool wordWrap,
            SyntaxLanguage language, EventHandler leaveEventHandler)
        {
            try
            {
                // The document is configured completely before it is attached to the editor
                // further down.
                Document document = new Document();
                VisualStudio2005SyntaxEditorRenderer renderer = new VisualStudio2005SyntaxEditorRenderer();

                // Declared as MySyntaxEditor but built as MySyntaxEditor2; EnableSyntaxHilite and
                // the autocomplete helpers test for MySyntaxEditor2 to reach its extra members.
                MySyntaxEditor edit = new MySyntaxEditor2();

                // Drag and drop stays at the library default unless a config exists and enables
                // it; EnableDragDrop can change this later.
                if (Common.BaseConfig.Cfg != null && Common.BaseConfig.Cfg.QAEnableDragDrop)
                {
                    edit.AllowDrop = true;
                    edit.AllowDrag = true;
                }

                edit.BracketHighlightingInclusive = true;
                edit.BracketHighlightingVisible = true;
                // Fill docking makes the editor take all of whatever container it is placed in.
                edit.Dock = DockStyle.Fill;
                edit.SplitType = SyntaxEditorSplitType.None;

                document.AutoTrimTrailingWhitespaceOnPaste = true;
                document.Outlining.Mode = OutliningMode.Automatic;
                // A tab size of 2 is only the fallback; a present config overrides it a few lines
                // below.
                document.TabSize = 2;
                document.Text = String.Empty;
                document.AutoTrimTrailingWhitespaceOnPaste = false;

                if (Common.BaseConfig.Cfg != null)
                {
                    // These are the same two settings RefreshTabOptions reapplies when the
                    // configuration changes later.
                    document.TabSize = Common.BaseConfig.Cfg.TabSize;
                    document.AutoConvertTabsToSpaces = Common.BaseConfig.Cfg.ConvertTabsToSpaces;
                }

                // Attaching here means the Modified reset further down acts on this document
                // rather than on a default one.
                edit.Document = document;

                // Builds a new Font from the configured one and its style, so the editor holds its
                // own Font object.
                if (Common.BaseConfig.Cfg != null)
                    edit.Font = new Font(Common.BaseConfig.Cfg.HiliteSettings.Font,
                        Common.BaseConfig.Cfg.HiliteSettings.Font.Style);

                edit.Name = name;
                edit.PrintSettings.DocumentTitle = "Nordemex Workbench Script";
                // Stops a system color change from resetting the custom fills assigned below.
                renderer.ResetAllPropertiesOnSystemColorChange = false;
                edit.Renderer = renderer;
                edit.AcceptsTab = true;
                // Maps the bool to the library enum: true wraps at word boundaries, false turns
                // wrapping off.
                edit.WordWrap = wordWrap ? WordWrapType.WrapWords : WordWrapType.None;
                edit.Visible = true;
                edit.HideSelection = false;
                edit.TabIndex = 0;
                // Cleared after all setup so a freshly created editor reports itself as
                // unmodified.
                edit.Document.Modified = false;
                edit.RightToLeft = RightToLeft.No;

                // Subscribes to MySelectionChanged, an event of the editor subclass, rather than
                // to a base-class event.
                if (selectionChangedEventHanlder != null)
                    edit.MySelectionChanged += selectionChangedEventHanlder;

                if (enterEventHanlder != null)
                    edit.Enter += enterEventHanlder;

                if (leaveEventHandler != null)
                    edit.Leave += leaveEventHandler;

                if (textChangedEventHanlder != null)
                    edit.TextChanged += textChangedEventHanlder;

                // Fills are customised only when a language is supplied; the plan editor passes
                // null here and sets its language afterwards, so it keeps the renderer's default
                // fills.
                if (language != null)
                {
                    edit.Document.Language = language;

                    if (Common.BaseConfig.Cfg != null)
                        renderer.TextAreaBackgroundFill = new SolidColorBackgroundFill(Common.BaseConfig.Cfg.HiliteSettings.Background);
                    // The disabled and margin fills are the same object as the text area fill, so
                    // ChangeBackground, which recolors that fill in place, updates all three at
                    // once. When the config is null this shares the renderer's default fill
                    // instead.
                    renderer.TextAreaDisabledBackgroundFill = renderer.TextAreaBackgroundFill;
                    if (Common.BaseConfig.Cfg != null)
                        renderer.OutliningIndicatorBackColor = Common.BaseConfig.Cfg.HiliteSettings.Background;
                    renderer.SelectionMarginBackgroundFill = renderer.TextAreaBackgroundFill;
                }

                return edit;
            }
            catch (Exception ex)
            {
                // Logged and swallowed; the null return sends the public factories to their
                // RichTextBox fallback.
                Log.error(ex);
            }

            return null;
        }

        /// <summary>
        /// Convenience overload with optional arguments; it forwards everything unchanged and
        /// passes no intellisense handler.
        /// </summary>
        public static Control CreateSQLEditControl(string name, EventHandler selectionChangedEventHanlder,
                                            EventHandler enterEventHanlder, EventHandler textChangedEventHanlder,
                                            bool wordWrap = false, bool enableSyntaxHilite = true, EventHandler leaveEventHanlder = null,
                                            Nordemex.MPP.Common.DatabaseUtils.DataProviderType providerType = DataProviderType.None)
        {
            // The trailing null is the intellisense handler, so editors made through this overload
            // get no intellisense subscription.
            return CreateSQLEditControl(name, selectionChangedEventHanlder, enterEventHanlder, textChangedEventHanlder, wordWrap, enableSyntaxHilite, leaveEventHanlder, providerType, null);
        }

        /// <summary>
        /// Picks a language from the provider, builds the SyntaxEditor with it, then hooks the
        /// intellisense handler to that language. With highlighting disabled lang stays null, so
        /// the editor gets no language and no intellisense hook. If the config turns SyntaxEditor
        /// off, or creation fails, a RichTextBox is returned with neither highlighting nor
        /// intellisense.
        /// </summary>
        public static Control CreateSQLEditControl(string name, EventHandler selectionChangedEventHanlder, EventHandler enterEventHanlder, EventHandler textChangedEventHanlder, bool wordWrap, bool enableSyntaxHilite, EventHandler leaveEventHanlder, DataProviderType providerType, IntellisenseActivatedEventHandler onIntellisense)
        {
            Control edit = null;

            // A missing config counts as a request for the SyntaxEditor.
            if ((Common.BaseConfig.Cfg == null) || Common.BaseConfig.Cfg.UseSyntaxEditor)
            {
                SQLSyntaxLanguage lang = null;

                // Several provider values share one language class; any value not listed, None
                // included, takes the default class. This same mapping appears in
                // EnableSyntaxHilite and, by class, in CloneLanguage and Print, so a new provider
                // has to be added in all four places.
                switch (providerType)
                {
                    case DataProviderType.SqlServerNative:
                        lang = (enableSyntaxHilite) ? new MSSQLSyntaxLanguage("MSSQL", false, null) : null;
                        break;

                    case DataProviderType.GreenplumNative:
                    case DataProviderType.GreenplumOleDb:
                    case DataProviderType.GreenplumODBC:
                        lang = (enableSyntaxHilite) ? new GreenplumSQLSyntaxLanguage("Greenplum", false, null) :
                                       null;
                        break;


                    case DataProviderType.TeradataNative:
                        lang = (enableSyntaxHilite) ? new TeradataSQLSyntaxLanguage("Teradata", false, null) :
                                       null;
                        break;

                    case DataProviderType.HUGEdataUsingMySql:
                    case DataProviderType.HUGEdataUsingMSSQL:
                        lang = (enableSyntaxHilite) ? new HUGEdataSQLSyntaxLanguage("HUGEdata", false, null) :
                                       null;
                        break;

                    case DataProviderType.MySqlNative:
                        lang = (enableSyntaxHilite) ? new MySqlSQLSyntaxLanguage("MySql", false, null) :
                                       null;
                        break;

                    case DataProviderType.Facebook:
                        lang = (enableSyntaxHilite) ? new FBSQLSyntaxLanguage("FB", false, null) :
                                       null;
                        break;

                    case DataProviderType.CompositeODBC:
                        lang = (enableSyntaxHilite) ? new CompositeSQLSyntaxLanguage("Composite", false, null) : null;
                        break;

                    case DataProviderType.Redshift:
                    case DataProviderType.ParAccelNative:
                    case DataProviderType.ParAccelODBC:
                        lang = (enableSyntaxHilite) ? new ParAccelSQLSyntaxLanguage("ParAccel", false, null) :
                                       null;
                        break;

                    case DataProviderType.HiveODBC:
                    case DataProviderType.HiveNative:
                        lang = (enableSyntaxHilite) ? new HiveQLSyntaxLanguage("HiveQL", false, null) :
                                       null;
                        break;

                    // The default branch also covers DataProviderType.None, which is the default
                    // argument of the short overload.
                    default:
                        lang = (enableSyntaxHilite) ? new NetezzaSQLSyntaxLanguage("NetezzaSQL", false, null) : null;
                        break;
                }

                // Passing a null lang here skips the custom background fills inside
                // CreateSyntaxEditor.
                edit = CreateSyntaxEditor(name, selectionChangedEventHanlder, enterEventHanlder,
                                          textChangedEventHanlder, wordWrap, lang, leaveEventHanlder);
                // Subscribes only after the editor exists and only when a language was made;
                // adding a null onIntellisense to the event is a no-op in C#.
                if (lang != null)
                    lang.IntellisenseActivated += onIntellisense;
            }

            // Reached either when the config disables the SyntaxEditor or when CreateSyntaxEditor
            // returned null.
            if (edit == null)
            {
                edit = CreateRichTextBox(name, selectionChangedEventHanlder, enterEventHanlder, textChangedEventHanlder,
                                         wordWrap, enableSyntaxHilite, leaveEventHanlder);
            }

            return edit;
        }

        /// <summary>
        /// Builds a viewer for query plan text. The language is attached after creation, so no
        /// custom background fills are applied, and the result is made read-only whichever widget
        /// was built.
        /// </summary>
        public static Control CreateQueryPlanEditControl(string name, EventHandler selectionChangedEventHanlder,
                                                         EventHandler enterEventHanlder,
                                                         EventHandler leaveEventHanlder,
                                                         Nordemex.MPP.Common.DatabaseUtils.DataProviderType providerType)
        {
            Control edit = null;

            if ((Common.BaseConfig.Cfg == null) || Common.BaseConfig.Cfg.UseSyntaxEditor)
            {
                // No text-changed handler and no word wrap are passed for the plan view.
                edit = CreateSyntaxEditor(name, selectionChangedEventHanlder, enterEventHanlder,
                                          null, false, null, leaveEventHanlder);
                // The language is set only on a successfully created SyntaxEditor; the fallback
                // below gets none.
                if (edit != null)
                {
                    // A provider for which the DatabaseUtils test returns false, None included,
                    // gets the first plan language; the others get the second.
                    SyntaxLanguage lang =
                        (!DatabaseUtils.IsParAccel(providerType))
                            ? new NetezzaPlanSyntaxLanguage("NetezzaSQLPlan", false, null)
                            : (SyntaxLanguage)new ParAccelPlanSyntaxLanguage("ParAccelSQLPlan", false, null);

                    (edit as SyntaxEditor).Document.Language = lang;
                }
            }

            if (edit == null)
            {
                edit = CreateRichTextBox(name, selectionChangedEventHanlder, enterEventHanlder,
                                         null, false, false, leaveEventHanlder);
            }

            // Applied to either widget, so the plan view is read-only in both cases.
            SetReadOnly(edit, true);

            return edit;
        }

        /// <summary>
        /// Builds a code editor whose language is fixed regardless of provider; word wrap is off,
        /// and readOnly is applied to whichever widget results.
        /// </summary>
        public static Control CreateQueryCodeEditControl(string name,
                                                         EventHandler selectionChangedEventHanlder,
                                                         EventHandler enterEventHanlder,
                                                         EventHandler textChangedEventHanlder,
                                                         bool readOnly,
                                                         EventHandler leaveEventHanlder)
        {
            Control edit = null;

            if ((Common.BaseConfig.Cfg == null) || Common.BaseConfig.Cfg.UseSyntaxEditor)
            {
                // Unlike the SQL editor, the language here is always created, so the configured
                // background fills are always applied when a config exists.
                SyntaxLanguage lang = new NetezzaCPPSyntaxLanguage("NetezzaCPP", false, null);
                edit = CreateSyntaxEditor(name, selectionChangedEventHanlder, enterEventHanlder,
                                          textChangedEventHanlder, false, lang, leaveEventHanlder);
            }

            if (edit == null)
            {
                edit = CreateRichTextBox(name, selectionChangedEventHanlder, enterEventHanlder,
                                         textChangedEventHanlder, false, false, leaveEventHanlder);
            }

            // Applied after the fallback so both widget kinds honour the flag.
            SetReadOnly(edit, readOnly);

            return edit;
        }

        /// <summary>
        /// The single test every helper branches on; null and every other control type return false
        /// and are then treated as a SyntaxEditor.
        /// </summary>
        private static bool IsRichTextBox(Control c)
        {
            return (c is RichTextBox);
        }

        /// <summary>
        /// True for both widget kinds the factories can return, false for null or any other
        /// control.
        /// </summary>
        public static bool IsEditBox(Control c)
        {
            return (IsRichTextBox(c) || (c is SyntaxEditor));
        }

        /// <summary>
        /// Swaps the language of an existing SyntaxEditor and does nothing for a RichTextBox.
        /// Enabling maps the provider the same way CreateSQLEditControl does and applies the
        /// configured colors when a config exists; disabling installs the plain language with that
        /// language's own settings.
        /// </summary>
        public static void EnableSyntaxHilite(Control c, bool value, DataProviderType providerType)
        {
            if (!IsRichTextBox(c))
            {
                if (value)
                {
                    // Unlisted providers, None included, get the default language class, matching
                    // the creation switch.
                    switch (providerType)
                    {
                        case DataProviderType.SqlServerNative:
                            (c as SyntaxEditor).Document.Language = new MSSQLSyntaxLanguage("MSSQL", false, null);
                            break;

                        case DataProviderType.GreenplumNative:
                        case DataProviderType.GreenplumOleDb:
                        case DataProviderType.GreenplumODBC:
                            (c as SyntaxEditor).Document.Language = new GreenplumSQLSyntaxLanguage("Greenplum", false, null);
                            break;

                        case DataProviderType.CompositeODBC:
                            (c as SyntaxEditor).Document.Language = new CompositeSQLSyntaxLanguage("Composite", false, null);
                            break;

                        case DataProviderType.TeradataNative:
                            (c as SyntaxEditor).Document.Language = new TeradataSQLSyntaxLanguage("Teradata", false, null);
                            break;

                        case DataProviderType.HUGEdataUsingMySql:
                        case DataProviderType.HUGEdataUsingMSSQL:
                            (c as SyntaxEditor).Document.Language = new HUGEdataSQLSyntaxLanguage("HUGEdata", false, null);
                            break;

                        case DataProviderType.MySqlNative:
                            (c as SyntaxEditor).Document.Language = new MySqlSQLSyntaxLanguage("MySql", false, null);
                            break;

                        case DataProviderType.Facebook:
                            (c as SyntaxEditor).Document.Language = new FBSQLSyntaxLanguage("FB", false, null);
                            break;

                        case DataProviderType.Redshift:
                        case DataProviderType.ParAccelNative:
                        case DataProviderType.ParAccelODBC:
                            (c as SyntaxEditor).Document.Language = new ParAccelSQLSyntaxLanguage("ParAccel", false, null);
                            break;

                        case DataProviderType.HiveODBC:
                        case DataProviderType.HiveNative:
                          (c as SyntaxEditor).Document.Language = new HiveQLSyntaxLanguage("HiveQL", false, null);
                            break;

                        default:
                            (c as SyntaxEditor).Document.Language = new NetezzaSQLSyntaxLanguage("NetezzaSQL", false, null);
                            break;
                    }

                    // Without a config the new language is set but background and font stay as
                    // they were.
                    if (Common.BaseConfig.Cfg != null)
                        SetupSyntaxEditorBackground(c as SyntaxEditor, Common.BaseConfig.Cfg.HiliteSettings);
                }
                else
                {
                    (c as SyntaxEditor).Document.Language = new NoHighlightSQLLanguage("PLAIN", false);
                    // Takes its colors and font from NoHighlightSQLLanguage.HiliteSettings rather
                    // than from the config, so plain mode ignores the configured colors.
                    SetupSyntaxEditorBackground(c as SyntaxEditor, NoHighlightSQLLanguage.HiliteSettings);
                }

                // RestoreHanlders is called after each language swap, whether enabling or
                // disabling; a SyntaxEditor that is not a MySyntaxEditor2 skips it.
                MySyntaxEditor2 mes = c as MySyntaxEditor2;
                if (mes != null)
                    mes.RestoreHanlders();
            }
        }

        /// <summary>
        /// No effect on a RichTextBox, which has no line-number margin.
        /// </summary>
        public static void ShowLineNumbers(Control c, bool value)
        {
            if (!IsRichTextBox(c))
            {
                // Set only on SyntaxEditor controls; the RichTextBox was excluded above.
                SyntaxEditor se = c as SyntaxEditor;
                se.LineNumberMarginVisible = value;
            }
        }

        /// <summary>
        /// A null control is ignored; each widget gets its own wrap setting type.
        /// </summary>
        public static void SetWordWrap(Control c, bool value)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).WordWrap = value ? WordWrapType.WrapWords : WordWrapType.None;
                else
                    (c as RichTextBox).WordWrap = value;
            }
        }

        /// <summary>
        /// Results go out through ref parameters, which stay untouched when c is null. For the
        /// SyntaxEditor, row and column come from converting the selection start through the view;
        /// for the RichTextBox, column is the offset from the first character of the caret's line,
        /// e.g. pos 25 on a line starting at 20 gives column 5.
        /// </summary>
        public static void GetCursorPos(Control c, ref int pos, ref int row, ref int column)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                {
                    pos = (c as SyntaxEditor).SelectedView.Selection.StartOffset;
                    EditPosition ep = (c as SyntaxEditor).SelectedView.OffsetToPosition(pos);
                    row = ep.Line;
                    column = ep.Character;
                }
                else
                {
                    pos = (c as RichTextBox).SelectionStart;
                    row = (c as RichTextBox).GetLineFromCharIndex(pos);
                    // pos is the SelectionStart, so the current line here is the line holding pos.
                    column = pos - (c as RichTextBox).GetFirstCharIndexOfCurrentLine();
                }
            }
        }

        /// <summary>
        /// Returns the selection start as the caret offset, or -1 when c is null.
        /// </summary>
        public static int GetCursorPos(Control c)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                {
                    return (c as SyntaxEditor).SelectedView.Selection.StartOffset;
                }

                return (c as RichTextBox).SelectionStart;
            }

            return -1;
        }

        /// <summary>
        /// Reads the document's flag for a SyntaxEditor and the control's own flag for a
        /// RichTextBox; a null control counts as unmodified.
        /// </summary>
        public static bool IsModified(Control c)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    return (c as SyntaxEditor).Document.Modified;

                return (c as RichTextBox).Modified;
            }

            return false;
        }

        /// <summary>
        /// Writes the same flag IsModified reads; a null control is ignored.
        /// </summary>
        public static void SetModified(Control c, bool value)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).Document.Modified = value;
                else
                    (c as RichTextBox).Modified = value;
            }
        }

        /// <summary>
        /// Returns 0 for a null control, unlike GetCursorPos, which returns -1.
        /// </summary>
        public static int GetSelectionStart(Control c)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    return (c as SyntaxEditor).SelectedView.Selection.StartOffset;

                return (c as RichTextBox).SelectionStart;
            }

            return 0;
        }

        /// <summary>
        /// Returns 0 for a null control or an empty selection.
        /// </summary>
        public static int GetSelectionLength(Control c)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    return (c as SyntaxEditor).SelectedView.Selection.Length;

                return (c as RichTextBox).SelectionLength;
            }

            return 0;
        }

        /// <summary>
        /// add SQL code comment/uncomment functions...
        /// </summary>
        /// <param name="c"></param>
        public static void CommentSelection(Control c)
        {
            // A RichTextBox has no line-commenting support here, so the call does nothing for it
            // or for null.
            if (c == null || IsRichTextBox(c)) return;

            //Comment each line of the selection
            (c as SyntaxEditor).SelectedView.CommentLines();
        }

        /// <summary>
        /// Same guard as CommentSelection; null and RichTextBox are no-ops.
        /// </summary>
        public static void UncommentSelection(Control c)
        {
            if (c == null || IsRichTextBox(c)) return;

            //Uncomment each line of the selection
            (c as SyntaxEditor).SelectedView.UncommentLines();
        }

        /// <summary>
        /// Converts leading spaces of the selected lines to tabs; only for a SyntaxEditor.
        /// </summary>
        public static void TabifySelection(Control c)
        {
            if (c == null || IsRichTextBox(c)) return;

            Selection selection = (c as SyntaxEditor).SelectedView.Selection;
            // A selection made backwards has EndOffset before StartOffset; swapping puts start
            // first before TabifySelectedLines runs, e.g. a drag from 50 back to 20 becomes 20 to
            // 50.
            if (selection.EndOffset < selection.StartOffset)
            {
                int tmp = selection.StartOffset;
                selection.StartOffset = selection.EndOffset;
                selection.EndOffset = tmp;
            }

            (c as SyntaxEditor).SelectedView.TabifySelectedLines();
        }

        /// <summary>
        /// Only for a SyntaxEditor with a non-empty selection. flip takes precedence over the other
        /// flags; otherwise toUpper wins over toLower, and with neither set the library's Normal
        /// casing is passed.
        /// </summary>
        public static void ChangeCharacterCasing(Control c, bool toUpper, bool toLower, bool flip)
        {
            if (c == null || IsRichTextBox(c)) return;

            Selection selection = (c as SyntaxEditor).SelectedView.Selection;
            // An empty selection leaves the text untouched.
            if (selection.StartOffset == selection.EndOffset) return;

            // Normalises a backwards selection the same way TabifySelection does.
            if (selection.EndOffset < selection.StartOffset)
            {
                int tmp = selection.StartOffset;
                selection.StartOffset = selection.EndOffset;
                selection.EndOffset = tmp;
            }

            // Flip is done by hand: the selected text is read, each character's case is swapped,
            // and the result is written back over the selection.
            if (flip)
            {
                // forceAllText is false, so this returns the selection, which is known to be
                // non-empty here.
                string s = GetSelectionOrText(c, false);
                if (String.IsNullOrEmpty(s)) return;

                StringBuilder sb = new StringBuilder();
                for (int i = 0; i < s.Length; i++)
                {
                    char ch = s[i];
                    // Any character that is not upper case goes through ToUpper, which leaves
                    // digits and punctuation unchanged; e.g. "SeLect 1" becomes "sElECT 1".
                    sb.Append((Char.IsUpper(ch)) ? Char.ToLower(ch) : Char.ToUpper(ch));
                }

                // The new string has exactly as many characters as the old one, so the saved
                // offsets still bound the replaced text and are restored to keep it selected.
                int tmp = selection.StartOffset;
                int tmp1 = selection.EndOffset;

                ReplaceSelection(c, sb.ToString());
                selection.StartOffset = tmp;
                selection.EndOffset = tmp1;
            }
            else
                (c as SyntaxEditor).SelectedView.ChangeCharacterCasing((toUpper) ? CharacterCasing.Upper :
                                                                                   (toLower)
                                                                                       ? CharacterCasing.Lower
                                                                                       : CharacterCasing.Normal);
        }

        /// <summary>
        /// Converts tabs in the selected lines to spaces; only for a SyntaxEditor.
        /// </summary>
        public static void UntabifySelection(Control c)
        {
            if (c == null || IsRichTextBox(c)) return;

            Selection selection = (c as SyntaxEditor).SelectedView.Selection;
            // Same start-before-end normalisation as TabifySelection.
            if (selection.EndOffset < selection.StartOffset)
            {
                int tmp = selection.StartOffset;
                selection.StartOffset = selection.EndOffset;
                selection.EndOffset = tmp;
            }

            (c as SyntaxEditor).SelectedView.UntabifySelectedLines();
        }

        /// <summary>
        /// For the SyntaxEditor only StartOffset moves and EndOffset is left as it was, so callers
        /// set the length afterwards, as AppendText does.
        /// </summary>
        public static void SetSelectionStart(Control c, int value)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).SelectedView.Selection.StartOffset = value;
                else
                    (c as RichTextBox).SelectionStart = value;
            }
        }

        /// <summary>
        /// The SyntaxEditor selection has no length setter, so the end offset is derived from the
        /// current start: start 12 and value 5 give end 17. Call it after SetSelectionStart.
        /// </summary>
        public static void SetSelectionLength(Control c, int value)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).SelectedView.Selection.EndOffset =
                        (c as SyntaxEditor).SelectedView.Selection.StartOffset + value;
                else
                    (c as RichTextBox).SelectionLength = value;
            }
        }

        /// <summary>
        /// Returns 0 for null; FindReplace relies on this to skip empty or missing editors.
        /// </summary>
        public static int GetTextLength(Control c)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    return (c as SyntaxEditor).Text.Length;

                return (c as RichTextBox).TextLength;
            }

            return 0;
        }

        /// <summary>
        /// Returns the selected text when forceAllText is false and something is selected,
        /// otherwise the whole text. Null, or a SyntaxEditor without a selected view, yields an
        /// empty string.
        /// </summary>
        public static string GetSelectionOrText(Control c, bool forceAllText)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                {
                    if ((c is SyntaxEditor) && ((c as SyntaxEditor).SelectedView != null))
                    {
                        int selLen = (c as SyntaxEditor).SelectedView.Selection.Length;
                        if (!forceAllText && (selLen > 0))
                        {
                            try
                            {
                                // LineTerminator.Newline returns line breaks as "\n"; if
                                // extracting the range throws, an empty string comes back rather
                                // than the full text.
                                return (c as SyntaxEditor).Document.GetSubstring((c as SyntaxEditor).SelectedView.Selection.TextRange, LineTerminator.Newline);
                            }
                            catch { return String.Empty; }
                        }

                        // The whole document, also with "\n" line breaks.
                        return (c as SyntaxEditor).Document.GetText(LineTerminator.Newline);
                    }

                    return String.Empty;
                }

                // The RichTextBox branch slices Text directly, keeping whatever line breaks Text
                // holds.
                if (!forceAllText && ((c as RichTextBox).SelectionLength > 0))
                    return (c as RichTextBox).Text.Substring((c as RichTextBox).SelectionStart,
                                                             (c as RichTextBox).SelectionLength);

                return (c as RichTextBox).Text;
            }

            return String.Empty;
        }

        /// <summary>
        /// start and length are character offsets; the SyntaxEditor returns "\n" breaks, while the
        /// RichTextBox branch uses String.Substring, which throws ArgumentOutOfRangeException for a
        /// range outside the text.
        /// </summary>
        public static string GetTextRange(Control c, int start, int length)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    return (c as SyntaxEditor).Document.GetSubstring(start, length, LineTerminator.Newline);

                return (c as RichTextBox).Text.Substring(start, length);
            }

            return String.Empty;
        }

        /// <summary>
        /// Replaces the selected text with s, or inserts s at the caret when the selection is
        /// empty; AppendText depends on the insert case.
        /// </summary>
        public static void ReplaceSelection(Control c, string s)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).SelectedView.ReplaceSelectedText(DocumentModificationType.Other, s);
                else
                    (c as RichTextBox).SelectedText = s;
            }
        }

        /// <summary>
        /// Appends by moving an empty selection to the end of the text and replacing it, so the
        /// text goes in through the same path as ReplaceSelection.
        /// </summary>
        public static void AppendText(Control c, string s)
        {
            if (c != null)
            {
                int pos = GetTextLength(c);
                SetSelectionStart(c, pos);
                SetSelectionLength(c, 0);
                ReplaceSelection(c, s);
            }
        }

        /// <summary>
        /// Replaces the entire content; a null control is ignored.
        /// </summary>
        public static void SetText(Control c, string s)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).Text = s;
                else
                    (c as RichTextBox).Text = s;
            }
        }

        /// <summary>
        /// Copies the current selection to the clipboard through each widget's own method.
        /// </summary>
        public static void CopyText(Control c)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).SelectedView.CopyToClipboard();
                else
                    (c as RichTextBox).Copy();
            }
        }

        /// <summary>
        /// Cuts the current selection to the clipboard through each widget's own method.
        /// </summary>
        public static void CutText(Control c)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).SelectedView.CutToClipboard();
                else
                    (c as RichTextBox).Cut();
            }
        }

        /// <summary>
        /// Pastes the clipboard at the selection through each widget's own method.
        /// </summary>
        public static void PasteText(Control c)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).SelectedView.PasteFromClipboard();
                else
                    (c as RichTextBox).Paste();
            }
        }

        /// <summary>
        /// forUnix chooses "\n" line endings, otherwise "\r\n". The RichTextBox branch ignores
        /// forUnix and saves plain text.
        /// </summary>
        public static void SaveText(Control c, string fileName, bool forUnix)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).Document.SaveFile(fileName, forUnix ? LineTerminator.Newline : LineTerminator.CarriageReturnNewline);
                else
                    (c as RichTextBox).SaveFile(fileName, RichTextBoxStreamType.PlainText);
            }
        }

        /// <summary>
        /// Same as the three-argument version with "\r\n" line endings.
        /// </summary>
        public static void SaveText(Control c, string fileName)
        {
            SaveText(c, fileName, false);
        }

        /// <summary>
        /// The SyntaxEditor exports its highlighted text as RTF in the editor's font with "\r\n"
        /// breaks; the RichTextBox saves its own rich text.
        /// </summary>
        public static void SaveRTF(Control c, string fileName)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).Document.SaveFileAsRtf(fileName, (c as SyntaxEditor).Font, LineTerminator.CarriageReturnNewline);
                else
                    (c as RichTextBox).SaveFile(fileName, RichTextBoxStreamType.RichText);
            }
        }

        /// <summary>
        /// The RichTextBox overload taking only a path reads the file as rich text, while the
        /// SyntaxEditor loads it into its document.
        /// </summary>
        public static void LoadText(Control c, string fileName)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).Document.LoadFile(fileName);
                else
                    (c as RichTextBox).LoadFile(fileName);
            }
        }

        /// <summary>
        /// Controls whether Tab inserts a tab or moves focus; null is ignored.
        /// </summary>
        public static void SetWantsTabs(Control c, bool value)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).AcceptsTab = value;
                else
                    (c as RichTextBox).AcceptsTab = value;
            }
        }

        /// <summary>
        /// A SyntaxEditor without a Document is skipped; plan and explain views are made read-only
        /// through this after creation.
        /// </summary>
        public static void SetReadOnly(Control c, bool value)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                {
                    if ((c as SyntaxEditor).Document != null)
                        (c as SyntaxEditor).Document.ReadOnly = value;
                }
                else
                    (c as RichTextBox).ReadOnly = value;
            }
        }

        /// <summary>
        /// A null control reports read-only, so callers treat a missing editor as not editable. A
        /// plain TextBox is also handled, before the SyntaxEditor cast.
        /// </summary>
        public static bool IsReadOnly(Control c)
        {
            if (c != null)
            {
                if (c is TextBox)
                    return (c as TextBox).ReadOnly;
                else if (!IsRichTextBox(c))
                    return (c as SyntaxEditor).Document.ReadOnly;

                return (c as RichTextBox).ReadOnly;
            }

            return true;
        }

        /// <summary>
        /// Searches once from the current selection. A non-empty selection moves the start one past
        /// its first character so the match already selected is not found again; e.g. selection at
        /// 10 with length 3 searches 11 to the end going forward, or 0 to 9 in reverse.
        /// </summary>
        private static int FindReplaceRichTextBox(RichTextBox theEdit, string textToFind, string replaceWith, RichTextBoxFinds options, bool doReplace, bool showNotFound)
        {
            int idx = -1;
            int start = theEdit.SelectionStart + ((theEdit.SelectionLength > 0) ? 1 : 0);
            int end = theEdit.TextLength;

            if ((options & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse)
            {
                start = 0;
                end = theEdit.SelectionStart + ((theEdit.SelectionLength > 0) ? -1 : 0);
            }
            else
            {
                // An empty selection at offset 0 searches from the very beginning.
                if (theEdit.SelectionStart == 0 && theEdit.SelectionLength == 0)
                    start = 0;
            }

            // Clamps negative bounds, e.g. a reverse search with a selection starting at 0 gives
            // end -1, which becomes 0.
            if (start < 0) start = 0;
            if (end < 0) end = 0;

            // An empty range returns -1 without calling Find, e.g. a reverse search from offset 0.
            idx = (start == end) ? -1 : theEdit.Find(textToFind, start, end, options);

            if (idx > -1)
            {
                if (doReplace)
                {
                    // RichTextBox.Find selects the match it finds, so setting SelectedText
                    // replaces exactly that match.
                    theEdit.SelectedText = replaceWith;
                    // After replacement the caret sits after the new text; in reverse mode it
                    // moves back by the replacement length to the start of the new text, so the
                    // next reverse search ends before it.
                    theEdit.SelectionStart += ((options & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse)
                                                  ? -replaceWith.Length
                                                  : 0;
                    theEdit.SelectionLength = 0;
                }
            }
            else if (showNotFound)
                MessageBox.Show(Form.ActiveForm, string.Format("`{0}' not found.", textToFind), "No matches", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The index from Find, or -1 when nothing matched or the range was empty.
            return idx;
        }

        /// <summary>
        /// Translates the RichTextBoxFinds flags into library options, searches once from a
        /// computed offset, and selects and scrolls to the first match itself. Only Reverse,
        /// MatchCase and WholeWord are read from the flags.
        /// </summary>
        private static int FindReplaceSyntaxEditor(SyntaxEditor theEdit, string textToFind, string replaceWith, RichTextBoxFinds options, bool doReplace, bool showNotFound)
        {
            FindReplaceResultSet matches = null;

            FindReplaceOptions syntaxFindReplaceOptions = new FindReplaceOptions();
            syntaxFindReplaceOptions.SearchType = FindReplaceSearchType.Normal;
            // The library is told not to move the selection; the match is selected by hand below.
            syntaxFindReplaceOptions.ChangeSelection = false;
            syntaxFindReplaceOptions.FindText = textToFind;
            syntaxFindReplaceOptions.MatchCase = (options & RichTextBoxFinds.MatchCase) == RichTextBoxFinds.MatchCase;
            syntaxFindReplaceOptions.MatchWholeWord = (options & RichTextBoxFinds.WholeWord) == RichTextBoxFinds.WholeWord;
            syntaxFindReplaceOptions.ReplaceText = replaceWith;
            // Hidden text is searched too, so text the view does not currently show can still
            // match.
            syntaxFindReplaceOptions.SearchHiddenText = true;
            syntaxFindReplaceOptions.SearchInSelection = false;
            syntaxFindReplaceOptions.SearchUp = (options & RichTextBoxFinds.Reverse) == RichTextBoxFinds.Reverse;
            int selectionStart = theEdit.SelectedView.Selection.StartOffset;
            // Computed from offsets, so a backwards selection gives a negative value and is
            // handled like an empty one by the tests below.
            int selectionLength = theEdit.SelectedView.Selection.EndOffset - theEdit.SelectedView.Selection.StartOffset;

            // Same start rule as the RichTextBox version: a non-empty selection starts one
            // character later.
            int start = selectionStart + ((selectionLength > 0) ? 1 : 0);
            int end = theEdit.Text.Length;

            // For an upward search end is set to 0 only for the start != end test below, so the
            // search is skipped just when it would begin at offset 0.
            if (syntaxFindReplaceOptions.SearchUp)
            {
                end = 0;
                start = selectionStart + ((selectionLength > 0) ? -1 : 0);
            }
            else
            {
                if (selectionStart == 0 && selectionLength == 0)
                    start = 0;
            }

            // Clamps negative bounds to 0.
            if (start < 0)
                start = 0;
            if (end < 0)
                end = 0;

            // Only start is passed to Find; end decides whether a search is worth running, e.g. a
            // forward search with the caret at the very end makes no call.
            if (start != end)
                matches = theEdit.Document.FindReplace.Find(syntaxFindReplaceOptions, start);

            if (matches != null && matches.Count > 0)
            {
                // A result flagged PastDocumentEnd is dropped, so the search does not wrap around
                // and reports not found.
                if (matches.PastDocumentEnd)
                    matches = null;
                else
                {
                    // Selects the first match and scrolls it into view before any replacement.
                    theEdit.SelectedView.Selection.StartOffset = matches[0].StartOffset;
                    theEdit.SelectedView.Selection.EndOffset = matches[0].EndOffset;
                    theEdit.SelectedView.EnsureVisible(matches[0].StartOffset, true);
                    if (doReplace)
                    {
                        // Replaces exactly the span just selected.
                        theEdit.SelectedView.ReplaceSelectedText(DocumentModificationType.Other, replaceWith);
                        if (syntaxFindReplaceOptions.SearchUp)
                        {
                            // When searching up, the start moves back by the replacement length
                            // and the end collapses onto it, leaving an empty caret at the start
                            // of the new text so the next upward search begins before it.
                            theEdit.SelectedView.Selection.StartOffset -= replaceWith.Length;
                            theEdit.SelectedView.Selection.EndOffset = theEdit.SelectedView.Selection.StartOffset;
                        }
                    }
                }
            }

            // The not-found message also appears when a past-the-end result was dropped above.
            if (showNotFound && (matches == null || matches.Count == 0))
                MessageBox.Show(Form.ActiveForm, string.Format("`{0}' not found.", textToFind), "No matches", MessageBoxButtons.OK, MessageBoxIcon.Information);

            // Returns the start offset of the last entry in the result set, or -1 when none
            // remained.
            return ((matches == null) || (matches.Count == 0)) ? -1 : matches[matches.Count - 1].StartOffset;
        }

        /// <summary>
        /// Dispatches to the widget-specific search and returns the match offset or -1. An empty or
        /// null control returns -1 without searching, since GetTextLength gives 0 for both.
        /// </summary>
        public static int FindReplace(Control c, string textToFind, bool showNotFound, string replaceWith, RichTextBoxFinds options, bool doReplace)
        {
            int idx = -1;
            if (GetTextLength(c) > 0)
            {
                if (!IsRichTextBox(c))
                    idx = FindReplaceSyntaxEditor(c as SyntaxEditor, textToFind, replaceWith, options, doReplace, showNotFound);
                else
                    idx = FindReplaceRichTextBox(c as RichTextBox, textToFind, replaceWith, options, doReplace, showNotFound);
            }

            return idx;
        }

        /// <summary>
        /// The SyntaxEditor keeps undo state on its document's UndoRedo object, the RichTextBox on
        /// the control.
        /// </summary>
        public static bool CanUndo(Control c)
        {
            bool deskStatus = false;

            if (!IsRichTextBox(c))
                deskStatus = (c as SyntaxEditor).Document.UndoRedo.CanUndo;
            else
                deskStatus = (c as RichTextBox).CanUndo;
            return deskStatus;
        }

        /// <summary>
        /// Mirrors CanUndo for the redo side.
        /// </summary>
        public static bool CanRedo(Control c)
        {
            bool deskStatus = false;

            if (!IsRichTextBox(c))
                deskStatus = (c as SyntaxEditor).Document.UndoRedo.CanRedo;
            else
                deskStatus = (c as RichTextBox).CanRedo;
            return deskStatus;
        }

        /// <summary>
        /// Undoes one step through the same objects CanUndo reads.
        /// </summary>
        public static void Undo(Control c)
        {
            if (!IsRichTextBox(c))
            {
                (c as SyntaxEditor).Document.UndoRedo.Undo();
            }
            else
                (c as RichTextBox).Undo();
        }

        /// <summary>
        /// Redoes one step through the same objects CanRedo reads.
        /// </summary>
        public static void Redo(Control c)
        {
            if (!IsRichTextBox(c))
            {
                (c as SyntaxEditor).Document.UndoRedo.Redo();
            }
            else
                (c as RichTextBox).Redo();
        }

        /// <summary>
        /// Recolors a SyntaxEditor by replacing its language with a fresh instance of the same kind
        /// built with the new settings, then redoing background and font; a RichTextBox is left
        /// unchanged.
        /// </summary>
        public static void SetColors(Control c, SyntaxHiliteSettings settings)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                {
                    SyntaxEditor se = c as SyntaxEditor;

                    SyntaxLanguage lang = CloneLanguage(se.Document.Language, settings);
                    se.Document.Language = lang;
                    SetupSyntaxEditorBackground(se, settings);
                }
            }
        }

        /// <summary>
        /// The first matching type test wins. A null language, or one of any type not listed,
        /// becomes the default SQL language class with the given settings, so a plan or code
        /// language passed in here comes back as that default class.
        /// </summary>
        private static SyntaxLanguage CloneLanguage(SyntaxLanguage language, SyntaxHiliteSettings settings)
        {
            SyntaxLanguage lang = null;

            if (language != null)
            {
                if (language is GreenplumSQLSyntaxLanguage)
                    lang = new GreenplumSQLSyntaxLanguage("GreenplumSQL", false, settings);
                else if (language is MSSQLSyntaxLanguage)
                    lang = new MSSQLSyntaxLanguage("MSSQL", false, settings);
                else if (language is CompositeSQLSyntaxLanguage)
                    lang = new CompositeSQLSyntaxLanguage("Composite", false, settings);
                else if (language is TeradataSQLSyntaxLanguage)
                    lang = new TeradataSQLSyntaxLanguage("Teradata", false, settings);
                else if (language is HUGEdataSQLSyntaxLanguage)
                    lang = new HUGEdataSQLSyntaxLanguage("HUGEdata", false, settings);
                else if (language is MySqlSQLSyntaxLanguage)
                    lang = new MySqlSQLSyntaxLanguage("MySql", false, settings);
                else if (language is FBSQLSyntaxLanguage)
                    lang = new FBSQLSyntaxLanguage("FB", false, settings);
                else if (language is ParAccelSQLSyntaxLanguage)
                    lang = new ParAccelSQLSyntaxLanguage("ParAccel", false, settings);
                else if (language is HiveQLSyntaxLanguage)
                    lang = new HiveQLSyntaxLanguage("HiveQL", false, settings);
                else
                    lang = new NetezzaSQLSyntaxLanguage("NetezzaSQL", false, settings);
            }
            else
                lang = new NetezzaSQLSyntaxLanguage("NetezzaSQL", false, settings);

            return lang;
        }

        // used when tab settings changed...
        public static void RefreshTabOptions(Control c)
        {
            // A null control, a RichTextBox or a missing config all leave the control unchanged.
            if (c != null)
            {
                if (!IsRichTextBox(c))
                {
                    SyntaxEditor se = c as SyntaxEditor;

                    if (Common.BaseConfig.Cfg != null)
                    {
                        // *** Tab settings for the SyntaxEditor...
                        se.Document.TabSize = Common.BaseConfig.Cfg.TabSize;
                        se.Document.AutoConvertTabsToSpaces = Common.BaseConfig.Cfg.ConvertTabsToSpaces;
                    }
                }
            }
        }

        /// <summary>
        /// Expects the renderer type installed by CreateSyntaxEditor. Gives text area, disabled
        /// area and margin one shared new fill in the settings' background color, matches the
        /// outlining indicator to it, and copies the settings font.
        /// </summary>
        private static void SetupSyntaxEditorBackground(SyntaxEditor se, SyntaxHiliteSettings settings)
        {
            VisualStudio2005SyntaxEditorRenderer renderer = se.Renderer as VisualStudio2005SyntaxEditorRenderer;
            renderer.TextAreaBackgroundFill = new SolidColorBackgroundFill(settings.Background);
            // Sharing one fill object is what lets ChangeBackground recolor all three areas at
            // once.
            renderer.TextAreaDisabledBackgroundFill = renderer.TextAreaBackgroundFill;
            renderer.OutliningIndicatorBackColor = settings.Background;
            renderer.SelectionMarginBackgroundFill = renderer.TextAreaBackgroundFill;

            se.Font = new Font(settings.Font, settings.Font.Style);
        }

        /// <summary>
        /// Prints from the specified Editbox
        /// </summary>
        /// <param name="edit">Editbox control</param>
        /// <param name="printerSettings">Printer Settings</param>
        /// <param name="title">Document Title</param>
        public static void Print(Control edit, PrinterSettings printerSettings, string title)
        {
            Control printEdit = null;

            // Printing goes through a separate editor built for the purpose, using the same
            // language kind as the source but with a newly constructed SyntaxHiliteSettings in
            // place of the configured one. Nothing is printed when the config turns the
            // SyntaxEditor off.
            if ((Common.BaseConfig.Cfg == null) || Common.BaseConfig.Cfg.UseSyntaxEditor)
            {
                SyntaxLanguage lang = null;
                if ((edit as SyntaxEditor).Document.Language is GreenplumSQLSyntaxLanguage)
                    lang = new GreenplumSQLSyntaxLanguage("GreenplumSQL", false, new SyntaxHiliteSettings());
                else if ((edit as SyntaxEditor).Document.Language is MSSQLSyntaxLanguage)
                    lang = new MSSQLSyntaxLanguage("MSSQL", false, new SyntaxHiliteSettings());
                else if ((edit as SyntaxEditor).Document.Language is CompositeSQLSyntaxLanguage)
                    lang = new CompositeSQLSyntaxLanguage("Composite", false, new SyntaxHiliteSettings());
                else if ((edit as SyntaxEditor).Document.Language is TeradataSQLSyntaxLanguage)
                    lang = new TeradataSQLSyntaxLanguage("Teradata", false, new SyntaxHiliteSettings());
                else if ((edit as SyntaxEditor).Document.Language is HUGEdataSQLSyntaxLanguage)
                    lang = new HUGEdataSQLSyntaxLanguage("HUGEdata", false, new SyntaxHiliteSettings());
                else if ((edit as SyntaxEditor).Document.Language is MySqlSQLSyntaxLanguage)
                    lang = new MySqlSQLSyntaxLanguage("MySql", false, new SyntaxHiliteSettings());
                else if ((edit as SyntaxEditor).Document.Language is FBSQLSyntaxLanguage)
                    lang = new FBSQLSyntaxLanguage("FB", false, new SyntaxHiliteSettings());
                else if ((edit as SyntaxEditor).Document.Language is ParAccelSQLSyntaxLanguage)
                    lang = new ParAccelSQLSyntaxLanguage("ParAccel", false, new SyntaxHiliteSettings());
                else if ((edit as SyntaxEditor).Document.Language is HiveQLSyntaxLanguage)
                    lang = new HiveQLSyntaxLanguage("HiveQL", false, new SyntaxHiliteSettings());
                else
                    lang = new NetezzaSQLSyntaxLanguage("NetezzaSQL", false, new SyntaxHiliteSettings());

                // Word wrap is on and no handlers are attached; the editor is never added to a
                // form here.
                printEdit = CreateSyntaxEditor("edtPrint", null, null, null, true, lang, null);

                // PrintRange.Selection prints the selection, or the whole text if nothing is
                // selected; any other range prints everything.
                bool selection = (printerSettings.PrintRange == PrintRange.Selection);
                string s = GetSelectionOrText(edit, !selection);
                SetText(printEdit, s);
            }

            // The caller's title overrides the default document title only when non-empty; output
            // is wrapped, routed to the caller's printer settings, and shown in a print preview.
            if ((printEdit != null) && (printEdit is SyntaxEditor))
            {
                if (!String.IsNullOrEmpty(title))
                    (printEdit as SyntaxEditor).PrintSettings.DocumentTitle = title;
                (printEdit as SyntaxEditor).PrintSettings.WordWrap = WordWrapType.WrapWords;
                (printEdit as SyntaxEditor).PrintSettings.PrintDocument.PrinterSettings = printerSettings;

                (printEdit as SyntaxEditor).PrintPreview();
            }
        }

        /// <summary>
        /// Prints from the specified Editbox
        /// </summary>
        /// <param name="edit">Editbox control</param>
        /// <param name="printerSettings">Printer Settings</param>
        /// <param name="title">Document Title</param>
        public static void PrintCPP(Control edit, PrinterSettings printerSettings, string title)
        {
            // Same flow as Print, but always with the fixed code language instead of one matched
            // to the source editor.
            Control printEdit = null;

            if ((Common.BaseConfig.Cfg == null) || Common.BaseConfig.Cfg.UseSyntaxEditor)
            {
                SyntaxLanguage lang = new NetezzaCPPSyntaxLanguage("NetezzaCPP", false, new SyntaxHiliteSettings());

                printEdit = CreateSyntaxEditor("edtPrint", null, null, null, true, lang, null);

                // The same selection rule as in Print applies.
                bool selection = (printerSettings.PrintRange == PrintRange.Selection);
                string s = GetSelectionOrText(edit, !selection);
                SetText(printEdit, s);
            }

            if ((printEdit != null) && (printEdit is SyntaxEditor))
            {
                if (!String.IsNullOrEmpty(title))
                    (printEdit as SyntaxEditor).PrintSettings.DocumentTitle = title;
                (printEdit as SyntaxEditor).PrintSettings.WordWrap = WordWrapType.WrapWords;
                (printEdit as SyntaxEditor).PrintSettings.PrintDocument.PrinterSettings = printerSettings;

                (printEdit as SyntaxEditor).PrintPreview();
            }
        }

        public static Control CreateQueryPlanExplainControl(string name, EventHandler enterEventHanlder, EventHandler leaveEventHanlder, ImageList images, EventHandler selectionChangedEventHanlder, DataProviderType providerType)
        {
            // Builds a read-only viewer for plan explanation text with a span indicator layer;
            // AppendText with isNote or isWarning finds that layer by key to mark notes and
            // warnings using images from the given list.
            Control edit = null;

            if ((Common.BaseConfig.Cfg == null) || Common.BaseConfig.Cfg.UseSyntaxEditor)
            {
                SyntaxLanguage lang = null;
                // None and non-ParAccel providers leave lang null, so the explain view has no
                // highlighting language.
                if (providerType != DataProviderType.None)
                    if (DatabaseUtils.IsParAccel(providerType))
                        lang = new ParAccelPlanSyntaxLanguage(null);

                // Word wrap is on; with lang null no custom background fills are applied.
                edit = CreateSyntaxEditor(name, selectionChangedEventHanlder, enterEventHanlder, null, true, lang, leaveEventHanlder);
                if (edit != null)
                {
                    // Only editors built here carry this layer, so decorated AppendText calls
                    // expect a control from this factory.
                    MySpanIndicatorLayer spanLayer = new MySpanIndicatorLayer(images);
                    (edit as SyntaxEditor).Document.SpanIndicatorLayers.Add(spanLayer);
                }
            }

            // The RichTextBox fallback gets no layer, and AppendText then adds plain text only.
            if (edit == null)
            {
                edit = CreateRichTextBox(name, selectionChangedEventHanlder, enterEventHanlder, null,
                                         true, false, leaveEventHanlder);
            }

            SetReadOnly(edit, true);

            return edit;
        }
        /// <summary>
        /// Color.Transparent marks a color as not set: each of the three colors is applied only
        /// when something else was passed.
        /// </summary>
        private class MySpanIndicator : SpanIndicator
        {
            /// <summary>
            /// One key shared by every instance and passed to the base constructor.
            /// </summary>
            public const string MyKey = "CustomSpan";

            private ImageList images;
            /// <summary>
            /// -1 means no image, which turns HasGlyph off.
            /// </summary>
            private int imageIndex = -1;
            private Color backColor = Color.Transparent;
            private Color foreColor = Color.Transparent;
            private Color borderColor = Color.Transparent;

            public MySpanIndicator(ImageList images, int imageIndex, Color backColor, Color foreColor, Color borderColor)
                : base(MySpanIndicator.MyKey)
            {
                this.images = images;
                this.imageIndex = imageIndex;
                this.backColor = backColor;
                this.foreColor = foreColor;
                this.borderColor = borderColor;
            }

            // Change the text font
            public override bool HasFontChange
            {
                get
                {
                    return true;
                }
            }

            protected override void ApplyHighlightingStyleColors(HighlightingStyleResolver resolver)
            {
                // Base colors are applied first, and the custom ones then override them.
                base.ApplyHighlightingStyleColors(resolver);

                // Each color is applied only when not Transparent, e.g. a note passes Transparent
                // as its border color so no border is drawn.
                if (foreColor != Color.Transparent)
                    resolver.SetForeColor(foreColor);

                if (backColor != Color.Transparent)
                    resolver.SetBackColor(backColor);
            }

            protected override void ApplyHighlightingStyleFont(HighlightingStyleResolver resolver)
            {
                base.ApplyHighlightingStyleFont(resolver);
            }

            protected override void ApplyHighlightingStyleAdornments(HighlightingStyleResolver resolver)
            {
                base.ApplyHighlightingStyleAdornments(resolver);

                // Draws a dotted, sharp-cornered border; AppendText gives warnings a red one.
                if (borderColor != Color.Transparent)
                    resolver.ApplyBorder(borderColor, HighlightingStyleLineStyle.Dot, HighlightingStyleBorderCornerStyle.Sharp);
            }

            // Customize the indicator to show a glyph
            public override bool HasGlyph
            {
                get
                {
                    // A glyph is drawn only with an image list and a non-negative index.
                    return ((this.images != null) && (imageIndex > -1));
                }
            }

            public override void DrawGlyph(PaintEventArgs e, Rectangle bounds)
            {
                // The image is drawn at the top-left corner of the given bounds.
                if (HasGlyph)
                    this.images.Draw(e.Graphics, bounds.Location, imageIndex);
            }
        }

        /// <summary>
        /// Layer that creates and stores MySpanIndicator instances; its key is how AppendText finds
        /// it among the document's layers.
        /// </summary>
        private class MySpanIndicatorLayer : SpanIndicatorLayer
        {
            public const string MyKey = "CustomSpanLayer";
            private ImageList images;

            /// <summary>
            /// The key is what AppendText uses to find this layer among the document's layers.
            /// </summary>
            public MySpanIndicatorLayer(ImageList images) : base(MyKey, 1)
            {
                this.images = images;
            }

            /// <summary>
            /// Each call wraps the range in a new indicator that shares the layer's image list.
            /// </summary>
            public void AddIndicator(TextRange range, int imageIndex, Color backColor, Color foreColor, Color borderColor)
            {
                MySpanIndicator indicator = new MySpanIndicator(this.images, imageIndex, backColor, foreColor, borderColor);

                this.Add(indicator, range);
            }
        }

        /// <summary>
        /// On a RichTextBox the text is just appended. On a SyntaxEditor a note or warning is also
        /// marked: a note gets image 0, a light background, blue text and no border; a warning gets
        /// image 1, the control background, dark red text and a red border.
        /// </summary>
        public static void AppendText(Control c, string text, bool isNote, bool isWarning)
        {
            if (!IsRichTextBox(c))
            {
                bool decorate = (isNote || isWarning);
                // The layer is looked up only when decoration is needed; it exists only on
                // controls from CreateQueryPlanExplainControl.
                SpanIndicatorLayer spanLayer = (decorate) ? (c as SyntaxEditor).Document.SpanIndicatorLayers[MySpanIndicatorLayer.MyKey] : null;

                int posBeforeText = (decorate) ? GetTextLength(c) : 0;
                (c as SyntaxEditor).Document.AppendText(text);
                // The marked range is the text.Length characters ending at the current selection
                // end, then reselected forward from that start; e.g. appending 12 characters with
                // the end at 112 marks 100 to 112.
                if (decorate)
                {
                    (c as SyntaxEditor).SelectedView.Selection.StartOffset =
                        (c as SyntaxEditor).SelectedView.Selection.EndOffset - text.Length;
                    (c as SyntaxEditor).SelectedView.Selection.EndOffset =
                        (c as SyntaxEditor).SelectedView.Selection.StartOffset + text.Length;

                    (spanLayer as MySpanIndicatorLayer).AddIndicator((c as SyntaxEditor).SelectedView.Selection.TextRange,
                                                                     (isNote) ? 0 : 1, (isNote) ? SystemColors.ControlLightLight : SystemColors.Control, ((isNote) ? Color.Blue : Color.DarkRed), (isNote) ? Color.Transparent : Color.Red);
                }
            }
            else
            {
                (c as RichTextBox).AppendText(text);
            }
        }

        /// <summary>
        /// The SyntaxEditor suspends or resumes painting, the RichTextBox layout; each disabling
        /// call needs a matching enabling call.
        /// </summary>
        public static void EnableUpdating(Control c, bool enable)
        {
            if (!IsRichTextBox(c))
            {
                if (enable)
                    (c as SyntaxEditor).ResumePainting();
                else
                    (c as SyntaxEditor).SuspendPainting();
            }
            else
            {
                if (enable)
                    (c as RichTextBox).ResumeLayout();
                else
                    (c as RichTextBox).SuspendLayout();
            }
        }

        /// <summary>
        /// The SyntaxEditor scrolls its view to the document start; for the RichTextBox the caret
        /// is moved to offset 0 and scrolled into view.
        /// </summary>
        public static void ScrollToTop(Control c)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).SelectedView.ScrollToDocumentStart();
                else
                {
                    (c as RichTextBox).SelectionStart = 0;
                    (c as RichTextBox).SelectionLength = 0;
                    (c as RichTextBox).ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// Returns an empty string for a RichTextBox. The location is converted to an offset only
        /// to check it is not -1; the word bounds come from the view's own current-word search.
        /// Trailing characters that cannot end an identifier are trimmed, and with
        /// parseSQLIdentifier a database qualifier read from the line can be prepended.
        /// </summary>
        public static string GetCurrentWord(Control c, Point location, bool parseSQLIdentifier)
        {
            string ret = String.Empty;

            if (!IsRichTextBox(c))
            {
                SyntaxEditor se = c as SyntaxEditor;
                int pos = se.SelectedView.LocationToOffset(location, LocationToPositionAlgorithm.ClosestCharacterBoundary);
                if (pos > -1)
                {
                    int wordStart = se.SelectedView.FindCurrentWordStart();
                    int wordEnd = se.SelectedView.FindCurrentWordEnd();
                    // An empty word, with start equal to end, leaves ret empty.
                    if (wordStart < wordEnd)
                    {
                        TextRange range = new TextRange(wordStart, wordEnd);
                        ret = se.Document.GetSubstring(range, LineTerminator.Newline);
                        // Walks back from the end over characters that cannot end an identifier,
                        // keeping quotes, letters, digits, underscores and ']'; e.g. "amount);" is
                        // cut to "amount".
                        for (; (wordEnd > wordStart); wordEnd--)
                        {
                            char ch = ret[wordEnd - wordStart - 1];
                            if (ch == '\'' || ch == '"' || Char.IsLetterOrDigit(ch) || ch == '_' || ch == ']')
                                break;
                        }
                        // Remove drops everything from the cut point, which is relative to the
                        // word start.
                        if ((wordEnd - wordStart) < ret.Length)
                        {
                            ret = ret.Remove(wordEnd - wordStart);
                        }

                        if (ret.Length > 0)
                        {
                            if (parseSQLIdentifier)
                            {
                                // The current line up to the word's end is handed to
                                // ReadIdentifierFromStringReverse to recover database, schema and
                                // object parts.
                                DocumentLine dl = se.SelectedView.CurrentDocumentLine;
                                string lineBefore = dl.Text;
                                // wordEnd is a document offset, so subtracting the line's start
                                // offset gives the cut point within the line.
                                if ((wordEnd - dl.StartOffset) < lineBefore.Length)
                                    lineBefore = lineBefore.Remove(wordEnd - dl.StartOffset);

                                string db;
                                string schema;
                                string obj;
                                if ((lineBefore.Length > 0) && Common.SqlUtils.ReadIdentifierFromStringReverse(lineBefore, out db, out schema, out obj))
                                {
                                    obj = Common.SqlUtils.GetQualifiedName(schema, obj, false, false, false);
                                    // With a database part, ret becomes db plus "." plus the
                                    // qualified object, with an extra "." when schema is empty,
                                    // e.g. db "sales", no schema and GetQualifiedName returning
                                    // "t" give "sales..t". Without a database part ret keeps the
                                    // trimmed word.
                                    if (!String.IsNullOrEmpty(db))
                                        ret = db + "." + (String.IsNullOrEmpty(schema) ? "." : String.Empty) + obj;
                                }
                            }
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Convenience overload that discards the start position.
        /// </summary>
        public static string GetCurrentWord(Control c)
        {
            int dummy = -1;
            return GetCurrentWord(c, out dummy);
        }

        /// <summary>
        /// Works from the caret rather than a screen point: a text stream moves to the start of the
        /// current word and the token there supplies the text and offset. The result is empty with
        /// position -1 for a RichTextBox, at the document start, at a line start, or when the token
        /// range is Deleted.
        /// </summary>
        public static string GetCurrentWord(Control c, out int wordStartPosition)
        {
            string ret = String.Empty;
            wordStartPosition = -1;

            if (!IsRichTextBox(c))
            {
                SyntaxEditor se = c as SyntaxEditor;
                TextStream ts = se.Document.GetTextStream(se.Caret.Offset);
                if (!ts.IsAtDocumentStart && !ts.IsAtDocumentLineStart)
                {
                    if (ts.GoToCurrentWordStart())
                    {
                        TextRange range = ts.Token.TextRange;
                        if (range != TextRange.Deleted)
                        {
                            ret = se.Document.GetSubstring(range);
                            wordStartPosition = range.StartOffset;
                        }
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Expands or collapses every node below the outlining root; a RichTextBox or missing
        /// outlining does nothing.
        /// </summary>
        public static void ChangeOutlining(Control c, bool expand)
        {
            if (IsRichTextBox(c))
                return;

            if ((c as SyntaxEditor).Document.Outlining != null && (c as SyntaxEditor).Document.Outlining.RootNode != null)
            {
                if (expand)
                    (c as SyntaxEditor).Document.Outlining.RootNode.ExpandDescendants();
                else
                    (c as SyntaxEditor).Document.Outlining.RootNode.CollapseDescendants();
            }
        }

        /// <summary>
        /// The RichTextBox count comes from its Lines array, the SyntaxEditor count from the
        /// document's line collection.
        /// </summary>
        public static int GetLineCount(Control c)
        {
            if (IsRichTextBox(c))
                return (c as RichTextBox).Lines.Length;

            return (c as SyntaxEditor).Document.Lines.Count;
        }

        /// <summary>
        /// Both branches return the index the widget reports for the caret's line; any exception is
        /// logged and 0 is returned, the same value as the first line.
        /// </summary>
        public static int GetCurrentLineNumber(Control c)
        {
            try
            {
                if (IsRichTextBox(c))
                    return (c as RichTextBox).GetLineFromCharIndex((c as RichTextBox).SelectionStart);

                return (c as SyntaxEditor).SelectedView.CurrentDocumentLine.Index;
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }

            return 0;
        }

        /// <summary>
        /// Moves the caret to the start of the given line and scrolls to it; an invalid line number
        /// raises an exception that is logged, not thrown.
        /// </summary>
        public static void GotoLine(Control c, int lineNumber)
        {
            try
            {
                if (IsRichTextBox(c))
                {
                    // GetFirstCharIndexFromLine returns -1 for a line past the end, and assigning
                    // that to SelectionStart throws into the catch below.
                    int pos = (c as RichTextBox).GetFirstCharIndexFromLine(lineNumber);

                    (c as RichTextBox).SelectionStart = pos;
                    (c as RichTextBox).SelectionLength = 0;
                    (c as RichTextBox).ScrollToCaret();
                }
                else
                {
                    (c as SyntaxEditor).SelectedView.GoToLine(lineNumber);
                }
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }
        }

        /// <summary>
        /// A RichTextBox just changes BackColor. A SyntaxEditor recolors its shared fill in place,
        /// the outlining indicator and every highlighting style's back color, so tokens do not keep
        /// their old background; errors are logged.
        /// </summary>
        public static void ChangeBackground(Control c, Color color)
        {
            try
            {
                if (IsRichTextBox(c))
                {
                    (c as RichTextBox).BackColor = color;
                }
                else
                {
                    // The cast below expects the solid fill set by CreateSyntaxEditor or
                    // SetupSyntaxEditorBackground.
                    VisualStudio2005SyntaxEditorRenderer renderer = (c as SyntaxEditor).Renderer as VisualStudio2005SyntaxEditorRenderer;
                    if (renderer != null)
                    {
                        (renderer.TextAreaBackgroundFill as SolidColorBackgroundFill).Color = color;
                        renderer.TextAreaDisabledBackgroundFill = renderer.TextAreaBackgroundFill;
                        renderer.OutliningIndicatorBackColor = color;
                        renderer.SelectionMarginBackgroundFill = renderer.TextAreaBackgroundFill;
                    }

                    if ((c as SyntaxEditor).Document.Language != null)
                    {
                        foreach (HighlightingStyle hs in (c as SyntaxEditor).Document.Language.HighlightingStyles)
                            hs.BackColor = color;
                    }
                }
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }
        }

        /// <summary>
        /// If the caret line already has a bookmark it is removed, and a new one is added only when
        /// bookmarkNo is not negative. So -1 removes an existing bookmark or adds an unnumbered
        /// one, while a number replaces any bookmark on the line with a numbered one.
        /// </summary>
        public static void ToggleBookmark(Control c, int bookmarkNo)
        {
            if (c == null || IsRichTextBox(c)) return;

            bool toggle = true;
            SyntaxEditor se = c as SyntaxEditor;
            if (se.SelectedView.CurrentDocumentLine.LineIndicators.Contains(BookmarkLineIndicator.DefaultName))
            {
                se.SelectedView.CurrentDocumentLine.LineIndicators.Clear(BookmarkLineIndicator.DefaultName);
                toggle = (bookmarkNo > -1);
            }

            if (toggle)
            {
                MyBookmarkLineIndicator indicator = new MyBookmarkLineIndicator(bookmarkNo);
                // Tag repeats the number for GotoNumberedBookmark, which reads Tag; unnumbered
                // bookmarks carry -1.
                indicator.Tag = bookmarkNo;
                // Added at the caret's line, the same line the check above looked at.
                se.Document.LineIndicators.Add(indicator, se.Caret.DocumentPosition.Line);
            }
        }

        /// <summary>
        /// Moves to the next line with a bookmark-named indicator; a RichTextBox or null is
        /// ignored.
        /// </summary>
        public static void GotoNextBookmark(Control c)
        {
            if (c == null || IsRichTextBox(c)) return;

            SyntaxEditor se = c as SyntaxEditor;
            se.SelectedView.GotoNextLineIndicator(BookmarkLineIndicator.DefaultName);
        }

        /// <summary>
        /// Moves to the previous line with a bookmark-named indicator; a RichTextBox or null is
        /// ignored.
        /// </summary>
        public static void GotoPrevBookmark(Control c)
        {
            if (c == null || IsRichTextBox(c)) return;

            SyntaxEditor se = c as SyntaxEditor;
            se.SelectedView.GotoPreviousLineIndicator(BookmarkLineIndicator.DefaultName);
        }

        /// <summary>
        /// Flips CanNavigateTo on the current line's bookmark and repaints; a line without a
        /// bookmark is left alone.
        /// </summary>
        public static void ToggleBookmarkEnabled(Control c)
        {
            if (c == null || IsRichTextBox(c)) return;

            SyntaxEditor se = c as SyntaxEditor;
            int index = se.SelectedView.CurrentDocumentLine.LineIndicators.IndexOf(BookmarkLineIndicator.DefaultName);
            if (index != -1)
            {
                BookmarkLineIndicator bookmark = (BookmarkLineIndicator)se.SelectedView.CurrentDocumentLine.LineIndicators[index];
                bookmark.CanNavigateTo = !bookmark.CanNavigateTo;
                se.Invalidate();
            }
        }

        /// <summary>
        /// Removes every bookmark-named indicator from the document.
        /// </summary>
        public static void ClearBookmarks(Control c)
        {
            if (c == null || IsRichTextBox(c)) return;

            SyntaxEditor se = c as SyntaxEditor;
            se.Document.LineIndicators.Clear(BookmarkLineIndicator.DefaultName);
        }

        /// <summary>
        /// Bookmark that draws its number over the standard glyph.
        /// </summary>
        private class MyBookmarkLineIndicator : BookmarkLineIndicator
        {
            public int Number { get; private set; }

            public MyBookmarkLineIndicator(int number)
                : base()
            {
                Number = number;
            }

            public override void DrawGlyph(PaintEventArgs e, Rectangle bounds)
            {
                base.DrawGlyph(e, bounds);

                // Numbers of 0 and above are drawn centered, without wrapping, over the base
                // glyph; -1 draws the base glyph only.
                if (Number > -1)
                {
                    StringFormat fmt = new StringFormat(StringFormatFlags.NoWrap);
                    fmt.Alignment = StringAlignment.Center;
                    fmt.LineAlignment = StringAlignment.Center;
                    e.Graphics.DrawString(Number.ToString(), Control.DefaultFont, SystemBrushes.WindowText, bounds, fmt);
                }
            }
        }

        /// <summary>
        /// Goes to the line of the first MyBookmarkLineIndicator whose Tag equals bookmarkNo; with
        /// no match the caret stays put. Passing -1 finds the first unnumbered one.
        /// </summary>
        public static void GotoNumberedBookmark(Control c, int bookmarkNo)
        {
            if (c == null || IsRichTextBox(c)) return;

            SyntaxEditor se = c as SyntaxEditor;
            foreach (Indicator i in se.Document.LineIndicators)
            {
                if (i is MyBookmarkLineIndicator && i.Tag != null && i.Tag is int)
                {
                    int num = (int)i.Tag;
                    if (num == bookmarkNo)
                    {
                        se.SelectedView.GoToLine((i as LineIndicator).DocumentLineIndex);
                        break;
                    }
                }
            }
        }


        /// <summary>
        /// Exposes the library's reflection image list to callers.
        /// </summary>
        public static ImageList ReflectionImageList
        {
            get { return SyntaxEditor.ReflectionImageList; }
        }

        /// <summary>
        /// Turns both dragging out and dropping in on or off together; a RichTextBox or null is
        /// ignored.
        /// </summary>
        public static void EnableDragDrop(Control c, bool enabled)
        {
            if (c == null || IsRichTextBox(c)) return;

            SyntaxEditor se = c as SyntaxEditor;
            se.AllowDrop = enabled;
            se.AllowDrag = enabled;
        }

        /// <summary>
        /// Shows both scroll bars or none, using each widget's own enum.
        /// </summary>
        public static void EnableScrollBars(Control c, bool enabled)
        {
            if (c != null)
            {
                if (!IsRichTextBox(c))
                    (c as SyntaxEditor).ScrollBarType = (enabled) ? ActiproSoftware.SyntaxEditor.ScrollBarType.Both : ActiproSoftware.SyntaxEditor.ScrollBarType.None;
                else
                    (c as RichTextBox).ScrollBars = (enabled) ? RichTextBoxScrollBars.Both : RichTextBoxScrollBars.None;
            }
        }

        /// <summary>
        /// Only for a MySyntaxEditor2. A non-null handler is subscribed and autocomplete enabled; a
        /// null handler only disables it, and handlers added earlier stay attached.
        /// </summary>
        public static void EnableInternalAutocomplete(Control c, BeforeAutoCompleteInvokedEventArgs.BeforeAutoCompleteInvokedHandler handler)
        {
            if (c == null || IsRichTextBox(c)) return;

            if (c is MySyntaxEditor2)
            {
                MySyntaxEditor2 mes = (MySyntaxEditor2)c;

                if (handler != null)
                {
                    mes.BeforeAutoCompleteInvoked += handler;
                    mes.EnableInternalAutocomplete(true);
                }
                else
                    mes.EnableInternalAutocomplete(false);
            }
        }

        /// <summary>
        /// Same as EnableInternalAutocomplete but subscribes a plain EventHandler to the generic
        /// event.
        /// </summary>
        public static void EnableInternalAutocompleteGeneric(Control c, EventHandler handler)
        {
            if (c == null || IsRichTextBox(c)) return;

            if (c is MySyntaxEditor2)
            {
                MySyntaxEditor2 mes = (MySyntaxEditor2)c;

                if (handler != null)
                {
                    mes.GenericBeforeAutoCompleteInvoked += handler;
                    mes.EnableInternalAutocomplete(true);
                }
                else
                    mes.EnableInternalAutocomplete(false);
            }
        }
    }
}
