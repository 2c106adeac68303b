/*
 * Extends the syntax editor so that its own handlers run on three of the base control's events,
 * which are attached once in the constructor. Selection changes are passed on through
 * MySelectionChanged. Typing a bracket or quote over the current selection wraps it in a pair.
 * Editor triggers either open the member list or close a block comment. Each feature reads
 * BaseConfig.Cfg at the moment it runs, and a null config turns the feature off. Exceptions are
 * logged and never leave a handler.
 */
using System;
using ActiproSoftware.SyntaxEditor;
using Nordemex.MPP.Common;
using static Nordemex.MPP.Common.Utilities;
using Nordemex.MPP.Sql;

namespace Nordemex.MPP.UI
{
    /// <summary>
    /// Override the used syntax editor to allow expose some events. 
    /// </summary>
    public class MySyntaxEditor : SyntaxEditor
    {
        #region Events
        /// <summary>
        /// Raised from the base SelectionChanged handler with the original sender and
        /// SelectionEventArgs; exceptions thrown by subscribers are logged, not rethrown.
        /// </summary>
        public event EventHandler MySelectionChanged;
        #endregion

        #region Constructor
        public MySyntaxEditor()
            : base()
        {
            this.SelectionChanged += new SelectionEventHandler(MySyntaxEditor_SelectionChanged);
            this.KeyPress += new System.Windows.Forms.KeyPressEventHandler(MySyntaxEditor_KeyPress);
            this.TriggerActivated += new TriggerEventHandler(MySyntaxEditor_TriggerActivated);
        }
        #endregion

        #region Control's Events
        private void MySyntaxEditor_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            try
            {
                // A read-only document gets no auto-pairing, and the key goes through to the
                // editor unchanged.
                if (!Document.ReadOnly)
                {
                    // Stays empty unless a pairing rule applies, and an empty value leaves the
                    // keystroke to normal editor handling.
                    string text = string.Empty;
                    switch (e.KeyChar)
                    {
                        case '(':
                            if (BaseConfig.Cfg != null && BaseConfig.Cfg.ACAutoAddBrackets)
                                text = string.Concat("(", SelectedView.SelectedText, ")");
                            break;
                        case '[':
                            if (BaseConfig.Cfg != null && BaseConfig.Cfg.ACAutoAddBrackets)
                                text = string.Concat("[", SelectedView.SelectedText, "]");
                            break;
                        case '\"':
                        case '\'':
                            // Uses the typed character on both sides, so the selection abc with '
                            // becomes 'abc'.
                            if (BaseConfig.Cfg != null && BaseConfig.Cfg.ACAutoAddQuotes)
                                text = string.Format("{0}{1}{0}", e.KeyChar, SelectedView.SelectedText);
                            break;
                    }
                    // Replace Current Selection with text
                    if (!string.IsNullOrEmpty(text))
                    {
                        // Marking the key as handled stops the editor from also inserting the
                        // typed character, which would double it.
                        e.Handled = true;
                        // The selection is replaced in place, and its start moves one past the old
                        // start. For example, abc selected at offset 10 and '(' give (abc) at
                        // 10–15 with the selection starting at 11; with nothing selected, the
                        // caret lands between the two characters.
                        TextRange tr = SelectedView.Selection.TextRange;
                            // save selection start offset
                        int offset = tr.StartOffset;

                        // insert text
                        Document.ReplaceText(DocumentModificationType.Empty, tr, text);

                        // restore selection start offset
                        SelectedView.Selection.StartOffset = offset + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                Common.Utilities.Log.error(ex);
            }
        }

        /// <summary>
        /// Passes the base selection event on to MySelectionChanged subscribers, if there are any.
        /// </summary>
        void MySyntaxEditor_SelectionChanged(object sender, SelectionEventArgs e)
        {
            if (MySelectionChanged != null)
            {
                try
                {
                    MySelectionChanged(sender, e);
                }
                catch (Exception ex)
                {
                    Log.error(ex);
                }
            }
        }

        /// <summary>
        /// triggers pre-processing
        /// </summary>
        void MySyntaxEditor_TriggerActivated(object sender, TriggerEventArgs e)
        {
            try
            {
                // Trigger keys are matched as plain strings, so any other key does nothing.
                switch (e.Trigger.Key)
                {
                    case "MemberList":
                    case "ParamList":
                        // We need a member list here
                        if (Document.Language.IntelliPromptMemberListSupported && BaseConfig.Cfg != null &&
                            BaseConfig.Cfg.AutoComplete == BaseConfig.AutoCompleteMode.Auto)
                        {
                            // Opens only when the language supports member lists and the config is
                            // in Auto mode.
                            Document.Language.ShowIntelliPromptMemberList(this);
                        }
                        break;
                    // Needs the caret past offset 1, meaning at least two characters before it,
                    // and the ACAutoAddCommentEnd option turned on.
                    case "CheckForComment":
                        // we need to add end comment
                        if (Caret.Offset <= 1 || BaseConfig.Cfg == null || !BaseConfig.Cfg.ACAutoAddCommentEnd)
                            break;
                        string text;
                        // TextRange.Deleted stands for "no previous token"; both this and a stream
                        // at offset 0 leave the text empty, so nothing is inserted.
                        TextRange tr = TextRange.Deleted;
                        TextStream stream = Document.GetTextStream(Caret.Offset);
                        if (stream.Offset > 0)
                        {
                            stream.GoToPreviousToken();
                            tr = stream.Token.TextRange;
                            if (tr != TextRange.Deleted)
                            {
                                text = Document.GetSubstring(tr);
                            }
                            else
                            {
                                text = string.Empty;
                            }
                        }
                        else
                        {
                            text = string.Empty;
                        }
                        switch (text)
                        {
                            case "/*":
                                // just check once more here
                                bool needsend = true;
                                if (Caret.Offset > 2)
                                {
                                    // previous char
                                    char ch = stream.PeekCharacterReverse();
                                    needsend = (ch != '/');
                                }

                                if (needsend)
                                {
                                    //  we need to insert
                                    int offset = Caret.Offset;
                                    TextRange range = new TextRange(offset, offset);
                                    Document.ReplaceText(DocumentModificationType.Insert, range, "*/");
                                    SelectedView.Selection.StartOffset = offset;
                                }
                                break;
                        }
                        break;
                }
            }
            catch (Exception ex)
            {
                // The exception is only logged, so a failed trigger never disrupts typing.
                Common.Utilities.Log.error(ex);
            }
        }
        #endregion
    }
}
