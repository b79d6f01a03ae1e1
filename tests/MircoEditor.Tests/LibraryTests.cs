/*
 * Checks three library rules through xUnit facts: ConfigHelper's defaults and word-list readers,
 * and HtmlFormater's layout of HTML. The formatter tests compare whole outputs built by Lines, so
 * the line separator and every tab count.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DradeZo.MircoEditor.Library;
using DradeZo.MircoEditor.Library.Formarter;
using Xunit;

namespace DradeZo.MircoEditor.Tests
{
    /// <summary>
    /// 配置、词典与格式化的规则
    /// </summary>
    public class LibraryTests
    {
        /// <summary>
        /// Joins the expected lines with Environment.NewLine, the separator that the formatter's
        /// output must use for the comparisons to pass.
        /// </summary>
        private static string Lines(params string[] lines)
        {
            return string.Join(Environment.NewLine, lines);
        }

        [Fact]
        public void GetConfig_without_a_saved_file_gives_empty_settings()
        {
            // With the saved file deleted, GetConfig gives an object whose string is null and
            // whose int is 0.
            Host.ResetConfig();
            var info = ConfigHelper.GetConfig<ConfigInfo>();
            Assert.Null(info.CurrDocumentType);
            Assert.Equal(0, info.EditorFontSize);
        }

        [Fact]
        public void Word_lists_leave_out_blank_and_incomplete_lines()
        {
            var path = Path.GetTempFileName();
            try
            {
                // Covers each rejected shape: blank, whitespace-only, no comma, empty key and
                // empty value.
                File.WriteAllLines(path, new[] { " class , blue", "", "   ", "int", ",red", "void,", "div,green" });
                // The dictionary keeps only lines with a non-empty key and value on both sides of
                // the comma, each side trimmed, so " class , blue" becomes class → blue.
                Assert.Equal(new Dictionary<string, string> { { "class", "blue" }, { "div", "green" } }, ConfigHelper.ReadFileDic(path));
                // The plain reader trims each line and drops blank ones but keeps incomplete
                // lines, and it leaves inner spaces as they are.
                Assert.Equal(new[] { "class , blue", "int", ",red", "void,", "div,green" }, ConfigHelper.ReadFile(path));
            }
            finally
            {
                File.Delete(path);
            }
        }

        [Fact]
        public void Void_self_closed_comment_and_doctype_open_no_level()
        {
            // The quoted "a>b.png" checks that a '>' inside an attribute value does not end the
            // tag, and the "<p>" inside the comment checks that it is not read as a tag.
            var html = "<!DOCTYPE html><div><br><img src=\"a>b.png\"/><x-item/><!-- <p> --><span>t</span></div>";
            Assert.Equal(Lines("<!DOCTYPE html>", "<div>", "\t<br>", "\t<img src=\"a>b.png\"/>", "\t<x-item/>", "\t<!-- <p> -->", "\t<span>", "\t\tt", "\t</span>", "</div>"),
                HtmlFormater.FormatHtml(html, true));
            // With indentation off, each tag still gets its own line but no tabs are added.
            Assert.Equal(Lines("<div>", "<br>", "</div>"), HtmlFormater.FormatHtml("<div><br></div>", false));
        }

        [Fact]
        public void Script_content_is_kept_and_stray_closing_tags_stay_at_the_left()
        {
            // Script content is copied unchanged at the left margin, so "<b" and ">" in it are not
            // read as tags.
            Assert.Equal(Lines("<body>", "\t<script>", "if (a <b && c > d) { x(); }", "\t</script>", "</body>"),
                HtmlFormater.FormatHtml("<body><script>if (a <b && c > d) { x(); }</script></body>", true));
            // The closing tag at level 0 does not push the level below zero, so the following <p>
            // still starts at the left.
            Assert.Equal(Lines("</div>", "<p>", "\tx", "</p>"), HtmlFormater.FormatHtml("</div><p>x</p>", true));
            // Text with no tag is only trimmed, and a lone "<" is kept as it is.
            Assert.Equal("a < b", HtmlFormater.FormatHtml("  a < b \r\n", true));
        }
    }
}
