/*
 * Tests MainForm as the user sees it: each test gets a new, shown form with the saved
 * configuration deleted, then finds controls and menu items by name and drives them through
 * properties, PerformClick and simulated key presses. Host adjusts the application base directory
 * once, deletes the configuration file and raises KeyDown through reflection. Parallel runs are
 * turned off because every test shares one configuration file on disk and WinForms controls.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace DradeZo.MircoEditor.Tests
{
    /// <summary>
    /// 通过显示的主页面检验各项功能
    /// </summary>
    public class MainFormTests : IDisposable
    {
        /// <summary>
        /// A fresh form for each test, because xUnit creates a new instance of the class for every
        /// fact.
        /// </summary>
        private readonly MainForm _form;

        public MainFormTests()
        {
            // Deleting the configuration first makes each test start from defaults rather than
            // from settings saved by an earlier test.
            Host.ResetConfig();
            _form = Host.Open();
        }

        public void Dispose()
        {
            // Runs after each fact, so no form stays open between tests.
            _form.Dispose();
        }

        private RichTextBox Editor => (RichTextBox)_form.Controls["TxtEditor"];

        private ListBox PopList => (ListBox)_form.Controls["popListBox"];

        private ToolStripComboBox Combo(string name)
        {
            // The combo boxes live on the strip named "Menu", while MenuItem looks in
            // "menuStrip1".
            return (ToolStripComboBox)((MenuStrip)_form.Controls["Menu"]).Items[name];
        }

        private ToolStripItem MenuItem(string menu, string name)
        {
            return ((ToolStripMenuItem)((MenuStrip)_form.Controls["menuStrip1"]).Items[menu]).DropDownItems[name];
        }

        /// <summary>
        /// 按键先经过编辑器的 KeyDown，再把字符输入到光标处
        /// </summary>
        private void Type(string text)
        {
            foreach (var c in text)
            {
                // Casting the upper-case character gives the matching Keys code, for example 's' →
                // 'S' = 83 = Keys.S, and ' ' → 32 = Keys.Space.
                Host.Press(Editor, (Keys)char.ToUpperInvariant(c));
                // OnKeyDown inserts no text, so the character is placed at the caret here.
                Editor.SelectedText = c.ToString();
            }
        }

        [Fact]
        public void Start_lists_document_types_fonts_sizes_templates_and_highlights()
        {
            // Sorted because the order in the combo box is not what is being checked.
            Assert.Equal(new[] { "CSharp", "Html", "JavaScript" }, Combo("TspCmbDocumentType").Items.Cast<string>().OrderBy(s => s));
            // One entry for each installed font family.
            Assert.Equal(FontFamily.Families.Length, Combo("TspCmbFonts").Items.Count);
            Assert.Equal(new[] { "8pt", "10pt", "12pt", "14pt", "18pt", "24pt", "36pt", "48pt" }, Combo("TspCmbFontSize").Items.Cast<string>());
            // The prompt item sorts first through an empty key, and the template names follow in
            // alphabetical order.
            Assert.Equal(new[] { "调用模板", "CSharpClass", "HtmlPage" }, Combo("TspTemplate").Items.Cast<string>().OrderBy(s => s == "调用模板" ? "" : s));
            Assert.True(((ToolStripMenuItem)MenuItem("编辑ToolStripMenuItem", "代码高亮ToolStripMenuItem")).Checked);
        }

        [Fact]
        public void Picked_document_type_and_size_load_keywords_and_come_back_after_restart()
        {
            Combo("TspCmbDocumentType").SelectedItem = "Html";
            Combo("TspCmbFontSize").SelectedItem = "18pt";
            // The chosen size is applied to both the editor and the suggestion list.
            Assert.Equal(18, Editor.Font.Size);
            Assert.Equal(18, PopList.Font.Size);
            Type("bo");
            // Switching to Html loads its keywords, so "bo" matches only "body".
            Assert.Equal(new[] { "body" }, PopList.Items.Cast<string>());

            // A second form reads the file saved by the first, so the size and document type must
            // survive.
            using (var restarted = Host.Open())
            {
                var editor = (RichTextBox)restarted.Controls["TxtEditor"];
                Assert.Equal(18, editor.Font.Size);
                // A single B key press is enough to fill the list here.
                Host.Press(editor, Keys.B);
                Assert.Contains("body", ((ListBox)restarted.Controls["popListBox"]).Items.Cast<string>());
                // "bool" would be offered only if the C# keywords had been loaded instead of the
                // Html ones.
                Assert.DoesNotContain("bool", ((ListBox)restarted.Controls["popListBox"]).Items.Cast<string>());
            }
        }

        [Fact]
        public void Typed_letters_suggest_keywords_and_Enter_puts_the_selected_one()
        {
            Type("st");
            Assert.True(PopList.Visible);
            // With the default type, "st" offers three keywords in this order.
            Assert.Equal(new[] { "static", "string", "struct" }, PopList.Items.Cast<string>());
            // Down moves the selection from the first suggestion to "string", and Enter replaces
            // the typed "st" with it.
            Host.Press(Editor, Keys.Down);
            Host.Press(Editor, Keys.Enter);
            Assert.Equal("string", Editor.Text.TrimEnd());
            Assert.False(PopList.Visible);

            Type(" pu");
            Assert.True(PopList.Visible);
            // Backspace closes the open suggestion list.
            Host.Press(Editor, Keys.Back);
            Assert.False(PopList.Visible);
        }

        [Fact]
        public void Highlight_toggles_and_colours_keywords()
        {
            var item = (ToolStripMenuItem)Editor.ContextMenuStrip.Items["高亮ToolStripMenuItem"];
            Editor.Text = "int x;";
            // The first click turns highlighting off, and the second turns it on again and
            // recolours the text.
            item.PerformClick();
            Assert.False(item.Checked);
            item.PerformClick();
            Assert.True(item.Checked);
            Editor.Select(0, 3);
            // "int" at 0..3 is coloured blue (0, 0, 255), while "x" at 4 is not.
            Assert.Equal(Color.FromArgb(0, 0, 255).ToArgb(), Editor.SelectionColor.ToArgb());
            Editor.Select(4, 1);
            Assert.NotEqual(Color.FromArgb(0, 0, 255).ToArgb(), Editor.SelectionColor.ToArgb());
        }

        [Fact]
        public void Closing_tag_is_inserted_unless_already_there()
        {
            Editor.Text = "<div class=\"a\"";
            Editor.SelectionStart = Editor.TextLength;
            // Typing '>' after an opening tag adds the matching closing tag.
            Editor.SelectedText = ">";
            Assert.Equal("<div class=\"a\"></div>", Editor.Text.TrimEnd());
            // The caret stays at 15, the length of <div class="a">, which is between the two tags.
            Assert.Equal(15, Editor.SelectionStart);

            Editor.Text = "<p</p>";
            Editor.SelectionStart = 2;
            // The closing tag already follows the caret, so nothing is added.
            Editor.SelectedText = ">";
            Assert.Equal("<p></p>", Editor.Text.TrimEnd());

            Editor.Text = "if (a ";
            Editor.SelectionStart = Editor.TextLength;
            // Without a tag name before it, '>' is typed as plain text.
            Editor.SelectedText = ">";
            Assert.Equal("if (a >", Editor.Text.TrimEnd());
        }

        [Fact]
        public void Picked_template_is_loaded()
        {
            Combo("TspTemplate").SelectedItem = "HtmlPage";
            var expected = File.ReadAllText(AppDomain.CurrentDomain.BaseDirectory + "template/HtmlPage.txt");
            // Both sides are trimmed, so only the template body is compared.
            Assert.Equal(expected.Trim(), Editor.Text.Trim());
        }

        [Fact]
        public void New_clears_the_editor()
        {
            Editor.Text = "abc";
            MenuItem("文件ToolStripMenuItem", "新建ToolStripMenuItem").PerformClick();
            Assert.Equal("", Editor.Text);
        }

        [Fact]
        public void Format_lays_out_html_and_leaves_other_types()
        {
            Editor.Text = "int  x;";
            MenuItem("编辑ToolStripMenuItem", "格式化代码ToolStripMenuItem").PerformClick();
            // For the default document type, formatting leaves the text unchanged, even the double
            // space.
            Assert.Equal("int  x;", Editor.Text.TrimEnd());

            Combo("TspCmbDocumentType").SelectedItem = "Html";
            Editor.Text = "<html><body><div>hi</div></body></html>";
            MenuItem("编辑ToolStripMenuItem", "格式化代码ToolStripMenuItem").PerformClick();
            Assert.Equal(new[] { "<html>", "\t<body>", "\t\t<div>", "\t\t\thi", "\t\t</div>", "\t</body>", "</html>" },
                Editor.Text.TrimEnd().Split('\n').Select(l => l.TrimEnd('\r')));
        }

        [Fact]
        public void Select_all_selects_the_whole_text()
        {
            Editor.Text = "one two";
            ((ToolStripMenuItem)Editor.ContextMenuStrip.Items["TosSelectAll"]).PerformClick();
            Assert.Equal(0, Editor.SelectionStart);
            Assert.Equal(Editor.TextLength, Editor.SelectionLength);
        }

        [Fact]
        public void HighlightKeyword_colours_whole_words_only()
        {
            using (var box = new RichTextBox { Text = "a int print int;" })
            {
                // HighlightKeyword works on any RichTextBox it is given, not only on the form's
                // editor.
                _form.HighlightKeyword("int", box, Color.Red);
                box.Select(2, 3);
                Assert.Equal(Color.Red.ToArgb(), box.SelectionColor.ToArgb());
                // The "int" at 8..11 sits inside "print" and is not coloured, while the one at 12,
                // followed by ';', is coloured.
                box.Select(8, 3);
                Assert.NotEqual(Color.Red.ToArgb(), box.SelectionColor.ToArgb());
                box.Select(12, 3);
                Assert.Equal(Color.Red.ToArgb(), box.SelectionColor.ToArgb());
            }
        }
    }

    /// <summary>
    /// 测试宿主：程序目录、配置与按键
    /// </summary>
    internal static class Host
    {
        static Host()
        {
            //测试宿主的程序目录不以分隔符结尾，而程序按 "目录 + 名称" 拼接路径
            var setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(AppDomain.CurrentDomain);
            // Each ?. stops the chain when a property or value is missing, and BaseDirectory is
            // then left unchanged.
            var applicationBase = setup?.GetType().GetProperty("ApplicationBase");
            // Both kinds of separator are trimmed before one is added, so the base always ends
            // with exactly one separator.
            applicationBase?.SetValue(setup, ((string)applicationBase.GetValue(setup)).TrimEnd('/', '\\') + Path.DirectorySeparatorChar);
        }

        public static void ResetConfig()
        {
            // Removes the file the form saves its settings to, and File.Delete does not throw when
            // the file is absent.
            File.Delete(AppDomain.CurrentDomain.BaseDirectory + "ConfigInfo.xml");
        }

        /// <summary>
        /// 像 Program 一样创建主页面并显示
        /// </summary>
        public static MainForm Open()
        {
            var form = new MainForm();
            form.Show();
            // Lets queued window messages, such as the form's Load and layout, be handled before a
            // test touches the controls.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// 按键，如同控件收到键盘消息
        /// </summary>
        public static void Press(Control control, Keys key)
        {
            // Calls the protected OnKeyDown, which raises the KeyDown handlers without a real
            // keyboard message and without a KeyPress or inserted text.
            typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { new KeyEventArgs(key) });
        }
    }
}
