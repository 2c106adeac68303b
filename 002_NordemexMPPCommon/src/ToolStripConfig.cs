/*
 * Keeps toolbar customisation per item name: which items are hidden, where visible items sit, and
 * how each item is drawn, with a parallel set of default values. Every lookup matches names
 * case-insensitively by scanning the keys, and returns a fallback when no name matches. Read fills
 * the current settings from three string values under a registry key, and Save writes them back.
 * Neither method touches the defaults. AssignTo and Clone copy both sets, Equals compares only the
 * current set, and subscribers hear of changes only when FireModifiedEvent is called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using static Nordemex.MPP.Common.Utilities;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.AccessControl;

namespace Nordemex.MPP.Common
{
    public class ToolStripConfig
    {
        /// <summary>
        /// Backing delegate for Modified, which changes it without a lock through compare-and-swap
        /// loops.
        /// </summary>
        private EventHandler mModifiedHandler;
        public event EventHandler Modified
        {
            add
            {
                EventHandler handler = mModifiedHandler;
                EventHandler a;
                // Retry loop: build the combined delegate from a snapshot, and swap it in only if
                // the field still holds that snapshot. If another thread changed the field in
                // between, CompareExchange returns the newer value and the loop retries, so a
                // concurrent subscription is not lost.
                do
                {
                    a = handler;
                    EventHandler b = (EventHandler)System.Delegate.Combine(a, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref mModifiedHandler, b, a);
                } while (handler != a);
            }
            remove
            {
                EventHandler handler = mModifiedHandler;
                EventHandler a;
                // Same compare-and-swap retry as add, using Delegate.Remove so that concurrent
                // unsubscriptions cannot overwrite each other.
                do
                {
                    a = handler;
                    EventHandler b = (EventHandler)System.Delegate.Remove(a, value);
                    handler = System.Threading.Interlocked.CompareExchange<EventHandler>(ref mModifiedHandler, b, a);
                } while (handler != a);
            }
        }

        public List<string> HiddenItems { get; private set; }

        public List<string> DefaultHidden { get; private set; }

        /// <summary>
        /// Uses the default case-sensitive comparer, so "Save" and "save" can both be keys. The
        /// getters return whichever of them the scan meets first.
        /// </summary>
        public Dictionary<string, int> VisibleIndexes { get; private set; }

        public Dictionary<string, int> DefaultIndexes { get; private set; }

        public Dictionary<string, ToolStripItemDisplayStyle> DisplayStyles { get; private set; }

        public Dictionary<string, ToolStripItemDisplayStyle> DefaultStyles { get; private set; }

        public ToolStripConfig()
        {
            HiddenItems = new List<string>();
            DefaultHidden = new List<string>();
            VisibleIndexes = new Dictionary<string, int>();
            DefaultIndexes = new Dictionary<string, int>();
            DisplayStyles = new Dictionary<string, ToolStripItemDisplayStyle>();
            DefaultStyles = new Dictionary<string, ToolStripItemDisplayStyle>();
        }

        /// <summary>
        /// Resets only the current settings and leaves the defaults in place, which Read relies on
        /// when it reloads.
        /// </summary>
        public void Clear()
        {
            HiddenItems.Clear();
            VisibleIndexes.Clear();
            DisplayStyles.Clear();
        }

        public void ClearDefaults()
        {
            DefaultHidden.Clear();
            DefaultIndexes.Clear();
            DefaultStyles.Clear();
        }

        /// <summary>
        /// Clear empties only the target's current settings, so each default collection of the
        /// target is cleared separately before copying. Subscribers to the target's Modified event
        /// are left as they are.
        /// </summary>
        public void AssignTo(ToolStripConfig target)
        {
            target.Clear();
            target.HiddenItems.AddRange(HiddenItems);
            foreach (var item in VisibleIndexes.Keys)
            {
                target.VisibleIndexes[item] = VisibleIndexes[item];
            }
            foreach (var item in DisplayStyles.Keys)
            {
                target.DisplayStyles[item] = DisplayStyles[item];
            }
            target.DefaultHidden.Clear();
            target.DefaultHidden.AddRange(DefaultHidden);

            target.DefaultIndexes.Clear();
            foreach (var item in DefaultIndexes.Keys)
            {
                target.DefaultIndexes[item] = DefaultIndexes[item];
            }
            target.DefaultStyles.Clear();
            foreach (var item in DefaultStyles.Keys)
            {
                target.DefaultStyles[item] = DefaultStyles[item];
            }
        }

        /// <summary>
        /// Defaults are not counted, so a config that holds only default values still reports
        /// empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                int result = HiddenItems.Count + VisibleIndexes.Count + DisplayStyles.Count;

                return result == 0;
            }
        }

        public bool IsHidden(string name)
        {
            // Linear case-insensitive scan, so a list such as ["Print"] answers true for "PRINT".
            string result = HiddenItems.FirstOrDefault(i => String.Compare(i, name, true) == 0);

            return result != null;
        }

        public bool IsHiddenDefault(string name)
        {
            string result = DefaultHidden.FirstOrDefault(i => String.Compare(i, name, true) == 0);

            return result != null;
        }

        /// <summary>
        /// Falls back to the caller's value when no key matches. For example,
        /// GetVisibleIndex("New", 5) returns 5 when nothing is stored, and returns 2 when
        /// VisibleIndexes holds "new" mapped to 2.
        /// </summary>
        public int GetVisibleIndex(string name, int defaultIndex)
        {
            int result = defaultIndex;

            string item = VisibleIndexes.Keys.FirstOrDefault(i => String.Compare(i, name, true) == 0);
            if (item != null)
            {
                result = VisibleIndexes[item];
            }

            return result;
        }

        public int GetDefaultIndex(string name, int defaultIndex)
        {
            int result = defaultIndex;

            string item = DefaultIndexes.Keys.FirstOrDefault(i => String.Compare(i, name, true) == 0);
            if (item != null)
            {
                result = DefaultIndexes[item];
            }

            return result;
        }

        /// <summary>
        /// Returns None both when no key matches and when None is stored, so callers cannot tell
        /// these two cases apart.
        /// </summary>
        public ToolStripItemDisplayStyle GetDisplayStyle(string name)
        {
            ToolStripItemDisplayStyle result = ToolStripItemDisplayStyle.None;

            string item = DisplayStyles.Keys.FirstOrDefault(i => String.Compare(i, name, true) == 0);
            if (item != null)
            {
                result = DisplayStyles[item];
            }

            return result;
        }

        public ToolStripItemDisplayStyle GetDefaultStyle(string name)
        {
            ToolStripItemDisplayStyle result = ToolStripItemDisplayStyle.None;

            string item = DefaultStyles.Keys.FirstOrDefault(i => String.Compare(i, name, true) == 0);
            if (item != null)
            {
                result = DefaultStyles[item];
            }

            return result;
        }

        #region Legacy Registry Code
        /// <summary>
        /// Returns false if any step throws. Because Clear runs first and values are added as they
        /// are parsed, a failed read can leave only part of the settings loaded.
        /// </summary>
        internal bool Read(RegistryKey key)
        {
            bool result = false;

            try
            {
                Clear();

                string value = BaseConfig.SafeGetRegistryValue(key, "HiddenItems", string.Empty).ToString();
                var hiddenItems = StringUtils.StringToList(value);
                if (hiddenItems != null)
                {
                    HiddenItems.AddRange(hiddenItems);
                }

                value = BaseConfig.SafeGetRegistryValue(key, "VisibleIndexes", string.Empty).ToString();
                var indexStrings = StringUtils.StringToDictionary(value);
                if (indexStrings != null)
                {
                    foreach (var i in indexStrings.Keys)
                    {
                        int index = -1;
                        bool valid = int.TryParse(indexStrings[i], out index);
                        // Skips non-numeric or negative entries such as "abc" or "-1", so every
                        // stored position is zero or more.
                        if (valid && index > -1)
                        {
                            VisibleIndexes[i] = index;
                        }
                    }
                }

                value = BaseConfig.SafeGetRegistryValue(key, "DisplayStyles", string.Empty).ToString();
                indexStrings = StringUtils.StringToDictionary(value);
                if (indexStrings != null)
                {
                    foreach (var i in indexStrings.Keys)
                    {
                        int index = -1;
                        bool valid = int.TryParse(indexStrings[i], out index);
                        // 0 to 3 are the numeric values of ToolStripItemDisplayStyle's four
                        // members (None, Text, Image, ImageAndText), so the cast below always
                        // gives a defined member. Any other number is dropped.
                        if (valid && index >= 0 && index <= 3)
                        {
                            DisplayStyles[i] = (ToolStripItemDisplayStyle)index;
                        }
                    }
                }

                result = true;
            }
            catch (Exception ex)
            {
                Log.error(ex);
            }

            return result;
        }

        /// <summary>
        /// Writes the same three value names that Read loads. Unlike Read, it does not catch
        /// exceptions, so a registry failure reaches the caller.
        /// </summary>
        public void Save(RegistryKey key)
        {
            key.SetValue("HiddenItems", StringUtils.ListToString(HiddenItems), RegistryValueKind.String);
            key.SetValue("VisibleIndexes", StringUtils.DictionaryToString(VisibleIndexes), RegistryValueKind.String);

            // Styles are stored as their numbers so that Read's int parsing and 0–3 range check
            // can load them back.
            var indexStyle = new Dictionary<string, int>();
            foreach (var item in DisplayStyles.Keys)
            {
                indexStyle[item] = (int)DisplayStyles[item];
            }
            key.SetValue("DisplayStyles", StringUtils.DictionaryToString(indexStyle), RegistryValueKind.String);
        }
        #endregion

        /// <summary>
        /// Raises Modified with this instance as the sender. No member of this class calls it, so
        /// code that changes the settings must call it itself.
        /// </summary>
        public void FireModifiedEvent()
        {
            if (mModifiedHandler != null)
            {
                mModifiedHandler(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// The copy has the same settings and defaults but no subscribers, since AssignTo does not
        /// copy the event.
        /// </summary>
        public ToolStripConfig Clone()
        {
            var result = new ToolStripConfig();
            AssignTo(result);

            return result;
        }

        /// <summary>
        /// Two configs are equal when their current collections have the same sizes and match item
        /// by item, with names compared case-insensitively. Defaults are ignored. For example,
        /// hidden ["Print"] equals hidden ["print"].
        /// </summary>
        public override bool Equals(object obj)
        {
            bool result = false;

            if (obj != null && obj is ToolStripConfig)
            {
                var other = obj as ToolStripConfig;

                result = HiddenItems.Count == other.HiddenItems.Count;
                result = result && VisibleIndexes.Count == other.VisibleIndexes.Count;
                result = result && DisplayStyles.Count == other.DisplayStyles.Count;

                if (result)
                {
                    int count = HiddenItems.Where(item => !other.IsHidden(item)).Count();
                    if (count == 0)
                    {
                        // Looks up each index on both sides with -1 as the fallback. A key missing
                        // from the other config therefore yields -1, which differs from any index
                        // Read can load.
                        count = VisibleIndexes.Keys.Where(item => !(other.GetVisibleIndex(item, -1) == GetVisibleIndex(item, -1))).Count();
                    }
                    if (count == 0)
                    {
                        count = DisplayStyles.Keys.Where(item => !(other.GetDisplayStyle(item) == GetDisplayStyle(item))).Count();
                    }
                    result = count == 0;
                }
            }

            return result;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
