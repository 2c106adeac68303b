/*
 * Keeps an ordered list of code snippets and moves it to and from two stores. One is a
 * '|'-separated string of caret-formatted entries. The other is a registry key holding one
 * numbered subkey per snippet. Loading from either source drops entries whose trigger or text is
 * empty. Registry errors are logged, not thrown. The class also provides a case-insensitive lookup
 * by trigger, an equality-style comparison and a deep clone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Win32;

namespace Nordemex.MPP.Common
{
    public class CodeSnippets: List<CodeSnippetInfo>, IComparable<CodeSnippets>, ICloneable
    {
        public CodeSnippets()
        {
        }

        public CodeSnippets(string s)
        {
            if (!String.IsNullOrEmpty(s))
            {
                var tarr = s.Split(new char[] {'|'});
                if (tarr != null)
                {
                    foreach (var ss in tarr)
                    {
                        // Leading whitespace is trimmed so entries written as "a^0^x| b^0^y" still
                        // parse.
                        var info = new CodeSnippetInfo(ss.TrimStart());
                        if (!String.IsNullOrEmpty(info.Text) && !String.IsNullOrEmpty(info.Trigger))
                            Add(info);
                    }
                }
            }
        }

        public void Read(RegistryKey key)
        {
            // The list is emptied before reading, so on an exception it keeps only the snippets
            // loaded up to that point.
            Clear();
            try
            {
                var keys = key.GetSubKeyNames();
                if (keys != null)
                {
                    foreach (var k in keys)
                    {
                        if (!String.IsNullOrEmpty(k))
                        {
                            // `CreateSubKey` opens the existing subkey with write access; the name
                            // comes from `GetSubKeyNames`, so it already exists.
                            using (var snkey = key.CreateSubKey(k))
                            {
                                var info = new CodeSnippetInfo(snkey);
                                if (!String.IsNullOrEmpty(info.Trigger) && !String.IsNullOrEmpty(info.Text))
                                    Add(info);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
            }
        }

        public void Save(RegistryKey key)
        {
            try
            {
                // These are the subkey names from earlier saves; any that are not rewritten below
                // are deleted afterwards.
                List<string> list = new List<string>(key.GetSubKeyNames());

                int n = 1;
                foreach (CodeSnippetInfo snip in this)
                {
                    if (!String.IsNullOrEmpty(snip.Trigger) && !String.IsNullOrEmpty(snip.Text))
                    {
                        // Numbering counts only the snippets that are written, so subkeys stay
                        // "1", "2", … without gaps. If five subkeys existed and three valid
                        // snippets remain, "4" and "5" are deleted.
                        string skey = n.ToString();
                        n++;
                        using (var sbkey = key.CreateSubKey(skey))
                        {
                            snip.Save(sbkey);
                        }
                        if (list.Contains(skey))
                            list.Remove(skey);
                    }
                }
                foreach (string s in list)
                    key.DeleteSubKey(s);
            }
            catch (Exception ex)
            {
                Utilities.Log.error(ex);
            }
        }

        public CodeSnippetInfo this[string trigger]
        {
            get
            {
                // The comparison ignores case and returns the first match, or null if none
                // matches.
                return (from s in this
                        where String.Compare(trigger, s.Trigger, true) == 0
                        select s).FirstOrDefault();
            }
        }

        #region IComparable<CodesnipptInfo> Members
        public int CompareTo(CodeSnippets other)
        {
            // The result is 0 for equal lists and 1 otherwise; -1 is never returned.
            var n = Count == other.Count ? 0 : 1;
            if (n == 0)
            {
                foreach (var info in this)
                {
                    var i = info;
                    // Each snippet must have an equal one somewhere in `other`, in any position.
                    // Only this side is checked, so {a, a} against {a, b} gives 0.
                    var v = (from o in other
                             where o.CompareTo(i) == 0
                             select o).FirstOrDefault();
                    if (v == null)
                    {
                        n = 1;
                        break;
                    }
                }
            }
            return n;
        }

        #endregion

        #region ICloneable Members
        public object Clone()
        {
            // Each snippet is cloned, so changes to the copy's entries do not reach this list.
            var ts = from cs in this
                    select cs.Clone() as CodeSnippetInfo;
            var tss = new CodeSnippets();
            tss.AddRange(ts);

            return tss;
        }
        #endregion
    }
}
