/*
 * Reflows HTML text so that each tag, and each run of text between tags, sits on its own line,
 * with optional tab indentation by nesting depth. FormatHtml loops as follows: FindTagStart finds
 * the next tag and the text before it is emitted; FindTagEnd finds where that tag ends; GetTagName
 * decides whether the depth changes. Void elements and self-closing tags do not deepen the
 * nesting. The content of raw-text elements is copied unchanged up to their closing tag. AddLine
 * drops empty strings, so whitespace between tags disappears.
 */
using System;
using System.Collections.Generic;

namespace DradeZo.MircoEditor.Library.Formarter
{
    /// <summary>
    /// HTML 代码格式化
    /// </summary>
    public static class HtmlFormater
    {
        /// <summary>
        /// 不开启新层级的空元素
        /// </summary>
        private static readonly string[] VoidTags = { "br", "hr", "img", "input", "meta", "link", "area", "base", "col", "source", "wbr" };

        /// <summary>
        /// 内容原样保留的元素
        /// </summary>
        private static readonly string[] RawTags = { "script", "style", "pre", "textarea" };

        /// <summary>
        /// 格式化 HTML：每个标签各占一行，标签之间的文本去掉首尾空白后各占一行
        /// </summary>
        /// <param name="html">HTML 文本</param>
        /// <param name="indent">是否按层级缩进</param>
        /// <returns></returns>
        public static string FormatHtml(string html, bool indent)
        {
            var lines = new List<string>();
            var level = 0;
            var pos = 0;
            while (pos < html.Length)
            {
                var start = FindTagStart(html, pos);
                // This emits the text from the previous position up to the tag. When no tag
                // remains, start equals Length, so the trailing text is emitted before the loop
                // stops.
                AddLine(lines, html.Substring(pos, start - pos).Trim(), indent ? level : 0);
                if (start == html.Length)
                {
                    break;
                }
                var end = FindTagEnd(html, start);
                var tag = html.Substring(start, end - start);
                var name = GetTagName(tag);
                if (tag.StartsWith("</", StringComparison.Ordinal))
                {
                    // A closing tag dedents before it is emitted, so it lines up with its opening
                    // tag. The clamp at zero keeps stray closers from making the depth negative.
                    level = Math.Max(0, level - 1);
                    AddLine(lines, tag, indent ? level : 0);
                }
                else
                {
                    AddLine(lines, tag, indent ? level : 0);
                    // Comments, DOCTYPE and processing instructions have an empty name, so they
                    // never indent. "<br/>" ends with "/>", so it does not count as opened.
                    var opened = name.Length > 0 && !tag.EndsWith("/>", StringComparison.Ordinal);
                    if (opened && Array.IndexOf(VoidTags, name) < 0)
                    {
                        // For example, "<div>" raises the depth from 0 to 1, while "<img src=x>"
                        // leaves it unchanged.
                        level++;
                    }
                    if (opened && Array.IndexOf(RawTags, name) >= 0)
                    {
                        //脚本、样式等内容原样保留
                        var close = html.IndexOf("</" + name, end, StringComparison.OrdinalIgnoreCase);
                        close = close < 0 ? html.Length : close;
                        // Trailing whitespace and leading line breaks are removed, but the spaces
                        // on the first line and all inner lines are kept as written.
                        AddLine(lines, html.Substring(end, close - end).TrimEnd().TrimStart('\r', '\n'), 0);
                        end = close;
                    }
                }
                pos = end;
            }
            return string.Join(Environment.NewLine, lines);
        }

        /// <summary>
        /// 添加非空行
        /// </summary>
        private static void AddLine(List<string> lines, string text, int level)
        {
            if (text.Length > 0)
            {
                lines.Add(new string('\t', level) + text);
            }
        }

        /// <summary>
        /// 查找下一个标签的开始位置，没有时返回文本长度
        /// </summary>
        private static int FindTagStart(string html, int pos)
        {
            // The bound i < Length - 1 keeps html[i + 1] in range. A '<' not followed by a letter,
            // '!', '?' or "/letter" is left as text, as in "1<2".
            for (var i = html.IndexOf('<', pos); i >= 0 && i < html.Length - 1; i = html.IndexOf('<', i + 1))
            {
                var next = html[i + 1];
                if (char.IsLetter(next) || next == '!' || next == '?' || next == '/' && i + 2 < html.Length && char.IsLetter(html[i + 2]))
                {
                    return i;
                }
            }
            return html.Length;
        }

        /// <summary>
        /// 查找标签的结束位置（结束符之后），引号内的 &gt; 不算
        /// </summary>
        private static int FindTagEnd(string html, int start)
        {
            // A comment ends at the first "-->", even if it contains '>'. An unterminated comment
            // runs to the end of the text.
            if (string.CompareOrdinal(html, start, "<!--", 0, 4) == 0)
            {
                var commentEnd = html.IndexOf("-->", start + 4, StringComparison.Ordinal);
                return commentEnd < 0 ? html.Length : commentEnd + 3;
            }
            // The quote state keeps a '>' inside an attribute such as title="a>b" from ending the
            // tag. An unclosed quote consumes the rest of the text.
            var quote = '\0';
            for (var i = start + 1; i < html.Length; i++)
            {
                var c = html[i];
                if (quote != '\0')
                {
                    quote = c == quote ? '\0' : quote;
                }
                else if (c == '"' || c == '\'')
                {
                    quote = c;
                }
                else if (c == '>')
                {
                    return i + 1;
                }
            }
            return html.Length;
        }

        /// <summary>
        /// 取得标签名（小写），注释、DOCTYPE 等返回空
        /// </summary>
        private static string GetTagName(string tag)
        {
            var i = tag.StartsWith("</", StringComparison.Ordinal) ? 2 : 1;
            var start = i;
            while (i < tag.Length && (char.IsLetterOrDigit(tag[i]) || tag[i] == '-' || tag[i] == ':'))
            {
                i++;
            }
            // The name must start with a letter, so "<!DOCTYPE" yields "". Lowercasing lets "<BR>"
            // match VoidTags.
            return i > start && char.IsLetter(tag[start]) ? tag.Substring(start, i - start).ToLowerInvariant() : "";
        }
    }
}
