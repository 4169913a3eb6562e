/*
 * Re-indents a JSON string in one pass over its characters, tracking the nesting depth and whether
 * the scan is inside a string literal. Outside strings, brackets and commas start new lines
 * indented by depth, and colons get a trailing space. All other characters, including any existing
 * whitespace, are copied unchanged. The ForEach extension writes one indent string per level.
 */
namespace GameDataEditor.MiniJSON {
    using System;
    using System.CodeDom.Compiler;
    using System.Linq;
    using System.Text;

    public static class JsonHelper {
        private const string INDENT_STRING = "    ";

        public static string FormatJson(string str) {
            var indent = 0;
            var quoted = false;
            var sb = new StringBuilder();
            for (var i = 0; i < str.Length; i++) {
                var ch = str[i];
                switch (ch) {
                        case '{':
                        case '[':
                        sb.Append(ch);
                        if (!quoted) {
                            sb.AppendLine();
                            // The depth is increased before indenting, so content after an opener
                            // sits one level deeper. For example, {"a":1} becomes "{", then a line
                            // of four spaces followed by "a": 1, then "}".
                            Enumerable.Range(0, ++indent).ForEach(item => sb.Append(INDENT_STRING));
                        }
                        break;
                        case '}':
                        case ']':
                        if (!quoted) {
                            sb.AppendLine();
                            // The depth is decreased first, so the closing bracket lines up with
                            // its opener's line.
                            Enumerable.Range(0, --indent).ForEach(item => sb.Append(INDENT_STRING));
                        }
                        sb.Append(ch);
                        break;
                        case '"':
                        sb.Append(ch);
                        bool escaped = false;
                        var index = i;
                        // Counts the backslashes just before the quote. An odd count means the
                        // quote is escaped, so \" does not toggle and \\" does. The index > 0
                        // check keeps the backward scan inside the string.
                        while (index > 0 && str[--index] == '\\')
                            escaped = !escaped;
                        if (!escaped)
                            quoted = !quoted;
                        break;
                        case ',':
                        sb.Append(ch);
                        if (!quoted) {
                            sb.AppendLine();
                            // A comma keeps the current depth, so sibling items line up.
                            Enumerable.Range(0, indent).ForEach(item => sb.Append(INDENT_STRING));
                        }
                        break;
                        case ':':
                        sb.Append(ch);
                        if (!quoted)
                            sb.Append(" ");
                        break;
                        default:
                        sb.Append(ch);
                        break;
                }
            }
            return sb.ToString();
        }
    }

    internal static class Extensions {
        public static void ForEach<T>(this System.Collections.Generic.IEnumerable<T> ie, Action<T> action) {
            foreach (var i in ie) {
                action(i);
            }
        }
    }
}
