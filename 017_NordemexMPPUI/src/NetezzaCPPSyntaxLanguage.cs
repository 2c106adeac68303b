/*
 * Builds a C++ highlighter entirely in its constructor: regex patterns for comments, strings,
 * preprocessor lines and numbers, plus word lists for keywords and types, all coloured from one
 * set of highlight settings.
 */
using System;
using System.Drawing;
using ActiproSoftware.SyntaxEditor;
using Nordemex.MPP.Common;

namespace Nordemex.MPP.UI
{
    /// <summary>C++ for user-defined functions: keywords, types, comments, strings, numbers, preprocessor lines.</summary>
    public class NetezzaCPPSyntaxLanguage : SyntaxLanguage
    {
        public NetezzaCPPSyntaxLanguage(string key, bool secure, SyntaxHiliteSettings settings)
            : base(key, secure)
        {
            // Uses the given settings if there are any, otherwise the configured ones, otherwise
            // defaults.
            SyntaxHiliteSettings s = settings ?? (BaseConfig.Cfg != null ? BaseConfig.Cfg.HiliteSettings : new SyntaxHiliteSettings());
            LineCommentDelimiter = "//";
            DefaultHighlightingStyle = new HighlightingStyle("Text", "Text", s.Text, s.Background);
            AddPattern(new HighlightingStyle("Comment", "Comment", s.Comment, Color.Empty), @"//[^\n]*|/\*[\s\S]*?(?:\*/|\z)");
            // The closing quote is optional and a string stops at a newline, so an unfinished
            // string is coloured only up to the end of its line. Backslash escapes are skipped
            // over.
            AddPattern(new HighlightingStyle("String", "String", s.String, Color.Empty), @"""(?:[^""\\\n]|\\.)*""?|'(?:[^'\\\n]|\\.)*'?");
            // Preprocessor lines are coloured with the Function colour.
            AddPattern(new HighlightingStyle("Preprocessor", "Preprocessor", s.Function, Color.Empty), @"^[ \t]*#[^\n]*");
            // Matches hex or decimal numbers with an optional fraction, exponent and u/l/f
            // suffixes, such as 0xFF or 1.5e3f. The lookarounds reject digits that are joined to a
            // word or that follow a dot.
            AddPattern(new HighlightingStyle("Number", "Number", s.Number, Color.Empty), @"(?<![\w.])(?:0[xX][0-9a-fA-F]+|\d+(?:\.\d*)?(?:[eE][+-]?\d+)?)[uUlLfF]*(?![\w])");
            AddWords(new HighlightingStyle("Keyword", "Keyword", s.Keyword, Color.Empty), CPPKeywords, true);
            AddWords(new HighlightingStyle("DataType", "Data type", s.DataType, Color.Empty), CPPTypes, true);
        }

        public static readonly string[] CPPKeywords = @"break case catch class const const_cast continue default delete do dynamic_cast else enum explicit
extern false for friend goto if inline mutable namespace new operator private protected public register reinterpret_cast return
sizeof static static_cast struct switch template this throw true try typedef typeid typename union using virtual volatile while NULL"
            .Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

        public static readonly string[] CPPTypes = @"bool char double float int long short signed unsigned void wchar_t size_t int8 int16 int32 int64
uint8 uint16 uint32 uint64 StringArg StringReturn"
            .Split(" \r\n".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);
    }
}
