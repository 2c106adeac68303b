/*
 * Holds shared lookup data for forum posts: emoticon and topic-icon images decoded from request
 * parameters, and tables that pair smiley codes, display names, image file names and markup tags.
 * The parallel string arrays are the source of the tables. The dictionary and regex properties
 * build themselves from these arrays on first read and cache the result in static fields.
 * LoadIcons fills the static Emoticons or TopicIcons dictionary from Base64 parameters whose keys
 * carry a prefix. The topic-icon helpers then resolve an icon file name through
 * TopicIconFilesAndNames to one of those loaded images, and the status helpers turn stored
 * integers into display labels.
 */
namespace Nordemex.MPP.Workbench.Forums
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.IO;
    using System.Linq;

    public static class ForumUtils
    {
        /// <summary>
        /// Resolved is pinned at 3, so 2 is not a named member, and GetTopicStatus reports it as
        /// None.
        /// </summary>
        public enum TopicStatus { None = -1, Informative, NotResolved, Resolved = 3 };
        public enum ReplyStatus { None = -1, Answered = 1 };
        /// <summary>
        /// SmileyCodes, SmileyNames and SmileyFileNames are matched by index, so ':D' pairs with
        /// 'Big Grin' and 'biggrin.gif'. An entry added to one array must go into the others at the
        /// same position, because the lookup builders stop at the shorter array.
        /// </summary>
        public static readonly string[] SmileyCodes = { ":)", ":O", ":(", ":D", ":P", ";)", ":angry:", ":blush:", ":confused:", ":cool:", ":crazy:", ":cry:", ":doze:", ":hehe:", ":laugh:", ":plain:", ":rolleyes:", ":satisfied:", ":blink:", ":ermm:", ":crying:", ":mad:", ":sick:", ":pinch:", ":kiss:", ":wow:", ":w00t:", ":tongue:", ":whistling:", ":unsure:" };
        public static readonly string[] SmileyNames = { "Smile", "Surprised", "Sad", "Big Grin", "Cheeky", "Wink", "Angry", "Blush", "Confused", "Cool", "Crazy", "Cry", "Doze", "Hehe", "Laugh", "Plain", "Rolleyes", "Satisfied", "Blink", "Ermm", "Crying", "Mad", "Sick", "Pinch", "Kiss", "Wow!", "w00t?", "Tongue", "Whistling", "Unsure" };
        public static readonly string[] SmileyFileNames = { "smile.gif", "shocked.gif", "sad.gif", "biggrin.gif", "tongue.gif", "wink.gif", "angry.gif", "blush.gif", "confused.gif", "cool.gif", "crazy.gif", "cry.gif", "doze.gif", "hehe.gif", "laugh.gif", "plain.gif", "rolleyes.gif", "satisfied.gif", "blink.gif", "ermm.gif", "crying.gif", "mad.gif", "sick.gif", "pinch.gif", "kiss.gif", "wow.gif", "w00t.gif", "tongue2.gif", "whistling.gif", "unsure.gif" };
        /// <summary>
        /// TopicIconNames and TopicIconFileNames are paired by index in the same way.
        /// </summary>
        public static readonly string[] TopicIconNames = { "Smile", "Crazy", "Cry", "Arrow", "Hazard", "Explanation", "Surprise", "Pinch", "Whistling", "Sad", "Question" };
        public static readonly string[] TopicIconFileNames = { "biggrin.gif", "crazy.gif", "cry.gif", "arrow.gif", "hazard.gif", "explanationmark.gif", "w00t.gif", "pinch.gif", "whistling.gif", "sad.gif", "questionmark.gif" };
        /// <summary>
        /// TextCodes and HtmlCodes are paired by index; only 'quote' differs, and it maps to
        /// 'blockquote'.
        /// </summary>
        public static readonly string[] TextCodes = { "b", "i", "u", "code", "quote" };
        public static readonly string[] HtmlCodes = { "b", "i", "u", "code", "blockquote" };
        /// <summary>
        /// A line break written as a tag, as an HTML-escaped tag, or with &amp;#91; and &amp;#93;
        /// in place of the angle brackets.
        /// </summary>
        public static readonly string[] LineBreakCodes = { "<br>", "<br/>", "<br />", "&lt;br&gt;", "&lt;br/&gt;", "&lt;br /&gt;", "&#91;br&#93;", "&#91;br/&#93;", "&#91;br /&#93;" };
        /// <summary>
        /// Format strings that take the emoticon folder as {0} and the file name as {1}, in the
        /// same three forms: raw, HTML-escaped and bracket-escaped.
        /// </summary>
        public static readonly string[] FmtEmoticonImage = { "<img src='{0}{1}' align=\"absmiddle\"  border=\"0\" />", "&lt;img src='{0}{1}' align=\"absmiddle\"  border=\"0\" /&gt;", "&#91;img src='{0}{1}' align=\"absmiddle\"  border=\"0\" /&#93;" };       

        /// <summary>
        /// Parameter key prefixes that LoadIcons strips to get the icon name.
        /// </summary>
        public const string EmoticonPrefix = "emoticon_";
        public const string TopicIconPrefix = "topicicon_";

        public const string TopicStatusVarName = "topic_status";
        public const string TopicIconVarName = "topic_icon";

        public static string NormalizeKeywords(string rawKeywords)
        {
            // Collapses every run of spaces, tabs and line breaks into a single space, so '  a \t
            // b\r\n' becomes 'a b'. Null or empty input gives an empty string.
            if (!string.IsNullOrEmpty(rawKeywords))
            {
                return string.Join(" ", rawKeywords.Trim().Split(" \t\r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries));
            }
            return string.Empty;
        }

        /// <summary>
        /// Shared image caches keyed by lower-case icon name; LoadIcons replaces their contents and
        /// ReleaseIcons disposes them.
        /// </summary>
        public static Dictionary<string, Image> Emoticons = new Dictionary<string, Image>();
        public static Dictionary<string, Image> TopicIcons = new Dictionary<string, Image>();

        public static void ReleaseIcons(Dictionary<string, Image> icons)
        {
            if (icons != null)
            {
                // Each image is disposed before the dictionary is cleared, which frees its GDI+
                // resources instead of leaving them to finalization.
                foreach (Image image in icons.Values)
                {
                    image.Dispose();
                }
                icons.Clear();
            }
        }

        public static void RemoveIcons(Dictionary<string, string> prm, string prefix)
        {
            if (prm != null && prm.Count > 0)
            {
                var filter = from s in prm.Keys
                             where s.StartsWith(prefix)
                             select s;
                if (filter != null && filter.Count() > 0)
                {
                    // The matching keys are copied to a list first, because removing entries while
                    // the dictionary's key collection is being enumerated would throw.
                    List<string> names = new List<string>(filter);
                    foreach (string name in names)
                    {
                        if (prm.ContainsKey(name))
                            prm.Remove(name);
                    }
                }
            }
        }

        public static void LoadIcons(Dictionary<string, string> prm, Dictionary<string, Image> icons, bool removeFromParams, string prefix)
        {
            if (prm != null)
            {
                var filter = from s in prm.Keys
                             where s.StartsWith(prefix)
                             select new KeyValuePair<string, string>(s, prm[s]);
                // The filter is lazy, so Count() and the loop below each read prm again. Nothing
                // is released unless at least one key has the prefix, so parameters without icons
                // leave the current set in place.
                if (filter != null && filter.Count() > 0)
                {
                    ReleaseIcons(icons);
                    List<string> admitted = new List<string>();
                    foreach (var pair in filter)
                    {
                        admitted.Add(pair.Key);
                        // The prefix is stripped and the rest is lower-cased for the key, so
                        // 'topicicon_Hazard' is stored as 'hazard'.
                        string name = pair.Key.Substring(prefix.Length);
                        // Decoding happens outside the try. A malformed Base64 value therefore
                        // throws to the caller and stops loading, while bytes that are not a
                        // readable image are only logged and skipped.
                        byte[] b = Convert.FromBase64String(pair.Value);
                        try
                        {
                            // The stream is left open, since GDI+ reads from it for as long as the
                            // image lives.
                            MemoryStream m = new MemoryStream(b);
                            {
                                Image image = Image.FromStream(m);
                                icons[name.ToLower()] = image;
                            }
                        }
                        catch (Exception ex)
                        {
                            Common.Utilities.Log.error(ex);
                        }
                    }
                    // Removal runs only after every matching image has been read, because the lazy
                    // filter enumerates prm during the loop.
                    if (removeFromParams)
                    {
                        RemoveIcons(prm, prefix);
                    }
                }
            }
        }

        public static void LoadEmoticons(Dictionary<string, string> prm, bool removeFromParams)
        {
            LoadIcons(prm, Emoticons, removeFromParams, EmoticonPrefix);
        }

        public static void LoadTopicIcons(Dictionary<string, string> prm, bool removeFromParams)
        {
            LoadIcons(prm, TopicIcons, removeFromParams, TopicIconPrefix);
        }

        /// <summary>
        /// Caches behind the lookup properties; an empty dictionary marks a table that has not yet
        /// been built.
        /// </summary>
        private static Dictionary<string, string> smileyCodesAndNames = new Dictionary<string, string>();
        private static Dictionary<string, string> smileyCodesAndFiles = new Dictionary<string, string>();
        private static Dictionary<string, string> smileyFilesAndCodes = new Dictionary<string, string>();

        public static Dictionary<string, string> SmileyCodesAndNames
        {
            get
            {
                if (smileyCodesAndNames.Count == 0)
                {
                    // Built on first read by pairing entries up to the length of the shorter
                    // array. Because the check is on Count, the table is rebuilt only if it has
                    // been emptied.
                    for (int i = 0; i < Math.Min(SmileyCodes.Length, SmileyNames.Length); i++)
                    {
                        smileyCodesAndNames[SmileyCodes[i]] = SmileyNames[i];
                    }
                }
                return smileyCodesAndNames;
            }
        }

        public static Dictionary<string, string> SmileyCodesAndFiles
        {
            get
            {
                if (smileyCodesAndFiles.Count == 0)
                {
                    for (int i = 0; i < Math.Min(SmileyCodes.Length, SmileyFileNames.Length); i++)
                    {
                        smileyCodesAndFiles[SmileyCodes[i]] = SmileyFileNames[i];
                    }
                }
                return smileyCodesAndFiles;
            }
        }

        public static Dictionary<string, string> SmileyFilesAndCodes
        {
            get
            {
                if (smileyFilesAndCodes.Count == 0)
                {
                    for (int i = 0; i < Math.Min(SmileyCodes.Length, SmileyFileNames.Length); i++)
                    {
                        // Reverse lookup from file name back to smiley code, for example
                        // 'wink.gif' to ';)'.
                        smileyFilesAndCodes[SmileyFileNames[i]] = SmileyCodes[i];
                    }
                }
                return smileyFilesAndCodes;
            }
        }

        /// <summary>
        /// The regex caches use an empty string to mark a pattern that has not yet been built.
        /// </summary>
        private static string smileyCodesRegex = string.Empty;
        private static Dictionary<string, string> topicIconNamesAndFiles = new Dictionary<string, string>();
        private static Dictionary<string, string> topicIconFilesAndNames = new Dictionary<string, string>();
        private static Dictionary<string, string> textCodesToHtml = new Dictionary<string, string>();
        private static Dictionary<string, string> htmlCodesToText = new Dictionary<string, string>();

        public static Dictionary<string, string> TopicIconNamesAndFiles
        {
            get
            {
                if (topicIconNamesAndFiles.Count == 0)
                {
                    for (int i = 0; i < Math.Min(TopicIconNames.Length, TopicIconFileNames.Length); i++)
                    {
                        topicIconNamesAndFiles[TopicIconNames[i]] = TopicIconFileNames[i];
                    }
                }
                return topicIconNamesAndFiles;
            }
        }

        public static Dictionary<string, string> TopicIconFilesAndNames
        {
            get
            {
                if (topicIconFilesAndNames.Count == 0)
                {
                    for (int i = 0; i < Math.Min(TopicIconNames.Length, TopicIconFileNames.Length); i++)
                    {
                        // Keys are the file names exactly as listed, all in lower case, which is
                        // why callers lower-case a file name before looking it up.
                        topicIconFilesAndNames[TopicIconFileNames[i]] = TopicIconNames[i];
                    }
                }
                return topicIconFilesAndNames;
            }
        }

        public static string SmileyCodesRegex
        {
            get
            {
                if (string.IsNullOrEmpty(smileyCodesRegex))
                {
                    // Joined by Common.RegexUtils.JoinRegexStrings from the codes, in SmileyCodes
                    // order.
                    smileyCodesRegex = Common.RegexUtils.JoinRegexStrings(SmileyCodes);
                }
                return smileyCodesRegex;
            }
        }

        /// <summary>
        /// Not cached, because the result depends on the folder. Each file name yields three
        /// patterns; for example, folder 'e/' and 'smile.gif' give "&lt;img src='e/smile.gif' ..."
        /// in raw, escaped and bracket forms.
        /// </summary>
        public static string GetSmileyFilesRegex(string emoticonsPath)
        {
            List<string> codes = new List<string>();
            foreach (string s in SmileyFileNames)
            {
                foreach (string fmt in FmtEmoticonImage)
                {
                    codes.Add(string.Format(fmt, emoticonsPath, s));
                }
            }
            return Common.RegexUtils.JoinRegexStrings(codes);
        }

        /// <summary>
        /// Returns the file name whose formatted tag, in any of the three forms, equals s ignoring
        /// case. Anything else, including a tag with other attributes or spacing, gives an empty
        /// string.
        /// </summary>
        public static string ExtractEmoticonFileName(string emoticonsPath, string s)
        {
            foreach (string each in SmileyFileNames)
            {
                foreach (string fmt in FmtEmoticonImage)
                {
                    string check = string.Format(fmt, emoticonsPath, each);
                    if (string.Compare(check, s, true) == 0)
                        return each;
                }
            }
            return string.Empty;
        }

        private static string textCodesRegex = string.Empty;
        private static string htmlCodesRegex = string.Empty;
        private static string lineBreaksRegex = string.Empty;

        public static string TextCodesRegex
        {
            get
            {
                if (string.IsNullOrEmpty(textCodesRegex))
                {
                    List<string> codes = new List<string>();
                    foreach (string s in TextCodes)
                    {
                        // Forum text tags use square brackets, so 'b' contributes '[b]' and
                        // '[/b]'.
                        codes.Add(string.Format("[{0}]", s));
                        codes.Add(string.Format("[/{0}]", s));
                    }
                    textCodesRegex = Common.RegexUtils.JoinRegexStrings(codes);
                }
                return textCodesRegex;
            }
        }

        public static string HTMLCodesRegex
        {
            get
            {
                if (string.IsNullOrEmpty(htmlCodesRegex))
                {
                    List<string> codes = new List<string>();
                    // Each tag appears in six forms: open and close, each raw, HTML-escaped and
                    // with &#91;/&#93; brackets.
                    foreach (string s in HtmlCodes)
                    {
                        codes.Add(string.Format("<{0}>", s));
                        codes.Add(string.Format("</{0}>", s));
                        codes.Add(string.Format("&lt;{0}&gt;", s));
                        codes.Add(string.Format("&lt;/{0}&gt;", s));
                        codes.Add(string.Format("&#91;{0}&#93;", s));
                        codes.Add(string.Format("&#91;/{0}&#93;", s));
                    }
                    htmlCodesRegex = Common.RegexUtils.JoinRegexStrings(codes);
                }
                return htmlCodesRegex;
            }
        }

        public static string LineBreaksRegex
        {
            get
            {
                if (string.IsNullOrEmpty(lineBreaksRegex))
                {
                    List<string> codes = new List<string>();
                    // The line-break forms are passed on exactly as listed.
                    codes.AddRange(LineBreakCodes);
                    lineBreaksRegex = Common.RegexUtils.JoinRegexStrings(codes);
                }
                return lineBreaksRegex;
            }
        }

        public static Dictionary<string, string> TextCodesToHTML
        {
            get
            {
                if (textCodesToHtml.Count == 0)
                {
                    for (int i = 0; i < Math.Min(TextCodes.Length, HtmlCodes.Length); i++)
                    {
                        textCodesToHtml[TextCodes[i]] = HtmlCodes[i];
                    }
                }
                return textCodesToHtml;
            }
        }

        public static Dictionary<string, string> HTMLCodesToText
        {
            get
            {
                if (htmlCodesToText.Count == 0)
                {
                    for (int i = 0; i < Math.Min(TextCodes.Length, HtmlCodes.Length); i++)
                    {
                        htmlCodesToText[HtmlCodes[i]] = TextCodes[i];
                    }
                }
                return htmlCodesToText;
            }
        }

        public static string GetTopicStatus(int status)
        {
            // Any integer casts to the enum, so values outside the named members, such as 2 or 7,
            // fall to the default and read 'None'.
            TopicStatus s = (TopicStatus)status;
            switch (s)
            {
                case TopicStatus.Informative:
                    return "Informative";
                case TopicStatus.NotResolved:
                    return "Not Resolved";
                case TopicStatus.Resolved:
                    return "Resolved";
                default:
                    return "None";
            }
        }

        public static string GetReplyStatus(int status)
        {
            // Only 1 reads 'Answered'; every other value, including -1, reads 'None'.
            ReplyStatus s = (ReplyStatus)status;
            switch (s)
            {
                case ReplyStatus.Answered:
                    return "Answered";
                default:
                    return "None";
            }
        }

        public static Image GetTopicImage(string imageName, out string toolTip)
        {
            toolTip = string.Empty;
            Image image = null;
            if (!string.IsNullOrEmpty(imageName))
            {
                string itemName = string.Empty;
                // imageName is a file name. For example, 'BigGrin.gif' lower-cases to
                // 'biggrin.gif', which names 'Smile', and the image is then taken from
                // TopicIcons['smile']. The tooltip is set even when that image was never loaded,
                // in which case the method returns null.
                if (TopicIconFilesAndNames.TryGetValue(imageName.ToLower(), out itemName))
                {
                    ForumUtils.TopicIcons.TryGetValue(itemName.ToLower(), out image);
                    toolTip = itemName;
                }
            }

            return image;
        }

        public static string GetTopicIconFileName(string name)
        {
            string fileName = string.Empty;
            if (!string.IsNullOrEmpty(name))
            {
                // The lookup is case-sensitive on the display name, so 'Hazard' gives
                // 'hazard.gif'. On a miss, TryGetValue sets fileName to null, so an unknown name
                // returns null, while null or empty input returns an empty string.
                TopicIconNamesAndFiles.TryGetValue(name, out fileName);
            }
            return fileName;
        }

        public static string GetTopicIconName(string fileName)
        {
            string name = string.Empty;
            if (!string.IsNullOrEmpty(fileName))
            {
                // Works the same way in reverse: the file name is lower-cased first, and an
                // unknown file name returns null.
                TopicIconFilesAndNames.TryGetValue(fileName.ToLower(), out name);
            }
            return name;
        }
    }
}
