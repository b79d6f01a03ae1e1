/*
 * Runs a single-window text editor that offers keyword completion, tag auto-closing, RTF-based
 * syntax coloring and a painted line-number gutter. SetFont is the central refresh: the font, size
 * and document-type drop-downs all route through it, and it persists the settings and reloads both
 * the per-type keyword list (folder "dic") and the highlight dictionary (folder "highlightDic")
 * before recoloring. Key presses go through EditorKeyDown, which drives the popListBox suggestions
 * via PopTips and GetLastWordInput. TextChanged inserts matching closing tags. Most text-replacing
 * actions finish with Highlight(pos), which rewrites the whole RTF and is a no-op while
 * _isHighlight is false. InitHighlight toggles that flag.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Diagnostics;
using DradeZo.MircoEditor.Library;
using DradeZo.MircoEditor.Library.Formarter;
using File = System.IO.File;

namespace DradeZo.MircoEditor
{
    /// <summary>
    /// 主页面
    /// </summary>
    public partial class MainForm : Form
    {
        /// <summary>
        /// 当前文档类型
        /// </summary>
        private string _documentType = "CSharp";
        /// <summary>
        /// 当前编辑器字体族
        /// </summary>
        private string _fontFamily = "微软雅黑";
        /// <summary>
        /// 当前编辑器字体大小
        /// </summary>
        private int _fontSize = 12;
        /// <summary>
        /// 高亮文本字典
        /// </summary>
        private Dictionary<string, string> _highlightKeywordList = new Dictionary<string, string>();
        /// <summary>
        /// 是否高亮代码
        /// </summary>
        private bool _isHighlight = false;

        /// <summary>
        /// 代码关键字集合
        /// </summary>
        private readonly List<string> _keywordList = new List<string>();
        /// <summary>
        /// 是否删除键
        /// </summary>
        private bool _isDeleteKeyEnter;
        /// <summary>
        /// 当前提示集合是否已选择完成
        /// </summary>
        private bool _isMatched;
        /// <summary>
        /// 判断删除或添加单词的开始
        /// </summary>
        private readonly string[] _wordStartArr = { "<", " ", "\"", "'", ":", ".", "(", "\n", "=" };
        /// <summary>
        /// 当前已输入的单词
        /// </summary>
        private string _typed = "";
        /// <summary>
        /// 当前已打开的文件
        /// </summary>
        private string _currentFilePath;


        /// <summary>
        /// 主页面
        /// </summary>
        public MainForm()
        {
            // Builds the controls and wires every event handler declared in the designer part;
            // nothing else is loaded until the Load event fires.
            InitializeComponent();
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Load(object sender, EventArgs e)
        {
            // UIFonts keeps the RichTextBox from substituting its own fonts for the user-chosen
            // font family.
            TxtEditor.LanguageOption = RichTextBoxLanguageOptions.UIFonts;
            // Stored settings override the field defaults only when they are present: an empty
            // family or type string, or a size of zero or less, keeps the built-in value.
            var info = ConfigHelper.GetConfig<ConfigInfo>();
            _fontFamily = string.IsNullOrEmpty(info.EditorFontFamily) ? _fontFamily : info.EditorFontFamily;
            _documentType = string.IsNullOrEmpty(info.CurrDocumentType) ? _documentType : info.CurrDocumentType;
            _fontSize = info.EditorFontSize<=0 ? _fontSize : info.EditorFontSize;


            // The document-type list comes from the comma-separated config value when it is set;
            // otherwise each file in the "dic" folder contributes its name without extension, e.g.
            // "CSharp.txt" gives "CSharp".
            var allDocument = new List<string>();
            if (!string.IsNullOrEmpty(info.AllDocumentType))
            {
                //添加文档类型
                foreach (var item in info.AllDocumentType.Split(new[] { "," }, StringSplitOptions.RemoveEmptyEntries))
                {
                    allDocument.Add(item);
                }
            }
            else
            {
                //添加文档类型
                var directory = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory + "dic");
                // GetFiles throws if the "dic" folder is absent, which aborts the rest of the
                // load.
                var files = directory.GetFiles();
                foreach (var file in files)
                {
                    allDocument.Add(file.Name.Replace(file.Extension, ""));
                }
            }
            
            var objects = allDocument.ToArray();
            // Setting SelectedText only fills the box's edit text and does not select an item, so
            // SelectedItem stays null here and SetFont falls back to _documentType.
            TspCmbDocumentType.Items.AddRange(objects);
            //根据当前文档类型设置值
            TspCmbDocumentType.SelectedText = _documentType;



            //加载字体设置
            TspCmbFonts.Items.Clear();
            // Every installed font family is offered by name. The saved family is put in the edit
            // text the same way as the document type above.
            var fonts = FontFamily.Families;
            foreach (var t in fonts)
            {
                TspCmbFonts.Items.Add(t.Name);
            }
            //设置字体
            TspCmbFonts.SelectedText = _fontFamily;


            //字体大小
            TspCmbFontSize.Items.Clear();
            // Sizes are stored as "<n>pt" strings; SetFont strips "pt" and parses the rest as an
            // integer, so any entry added here must keep that form.
            TspCmbFontSize.Items.Add(8 + "pt");
            TspCmbFontSize.Items.Add(10 + "pt");
            TspCmbFontSize.Items.Add(12 + "pt");
            TspCmbFontSize.Items.Add(14 + "pt");
            TspCmbFontSize.Items.Add(18 + "pt");
            TspCmbFontSize.Items.Add(24 + "pt");
            TspCmbFontSize.Items.Add(36 + "pt");
            TspCmbFontSize.Items.Add(48 + "pt");
            //设置字体大小
            TspCmbFontSize.SelectedText = _fontSize + "pt";
            // Called once explicitly because none of the SelectedText assignments above raise
            // SelectedIndexChanged; this applies the font and loads the keyword and highlight
            // dictionaries before the first keystroke.
            SetFont();


            //关键词订阅
            popListBox.SelectedIndexChanged += popListBox_SelectedIndexChanged;
            // These handlers return focus to the editor so typing keeps going to TxtEditor while
            // the suggestion list is open; the list starts hidden until PopTips finds matches.
            popListBox.DoubleClick += popListBox_DoubleClick;
            popListBox.KeyDown += popListBox_KeyDown;
            popListBox.Hide();

            
            //加载模板到菜单
            TspTemplate.Items.Clear();
            TspTemplate.Items.Add("调用模板");
            // Item 0 is a placeholder label, and the template files follow by base name. The
            // placeholder normally has no matching file, so the change handler finds no file and
            // loads nothing for it.
            var directory2 = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory + "template");
            var files2 = directory2.GetFiles();
            foreach (var file in files2)
            {
                TspTemplate.Items.Add(file.Name.Replace(file.Extension, ""));
            }
            // Assigning the index raises TspTemplate_SelectedIndexChanged once for the
            // placeholder.
            TspTemplate.SelectedIndex = 0;

            //初始化高亮设置
            InitHighlight();

        }

        /// <summary>
        /// 字体改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TspCmbFonts_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFont();
        }

        /// <summary>
        /// 设置文本框字体
        /// </summary>
        private void SetFont()
        {
            try
            {
                // Each value comes from the combo's selected item when one exists, else from the
                // last applied field. Example: a selected "14pt" becomes size string "14", and no
                // selection with _fontSize 12 gives "12".
                var family = TspCmbFonts.SelectedItem == null ? _fontFamily : TspCmbFonts.SelectedItem.ToString();
                var size = TspCmbFontSize.SelectedItem == null ? _fontSize.ToString(CultureInfo.InvariantCulture) : TspCmbFontSize.SelectedItem.ToString().Replace("pt", "");
                TxtEditor.Font = new Font(family, int.Parse(size));
                // The fields are updated only after the new Font was built, so a parse failure
                // above leaves the previous good values for the catch block to restore.
                _fontFamily = family;
                _fontSize = int.Parse(size);


                //关键词下拉框字体大小
                popListBox.Font = new Font(family, int.Parse(size));
                // Row height is twice the point size, e.g. 12pt gives 24-pixel rows in the
                // owner-drawn list.
                popListBox.ItemHeight = int.Parse(size) * 2;

                //将当前设置保存
                var info = ConfigHelper.GetConfig<ConfigInfo>();
                // The document type is saved together with the font so that FormatCode, which
                // reads the config rather than the combo, sees the current type.
                info.CurrDocumentType = TspCmbDocumentType.SelectedItem == null ? _documentType : TspCmbDocumentType.SelectedItem.ToString();
                info.EditorFontFamily = family;
                info.EditorFontSize = int.Parse(size);
                ConfigHelper.UpdateConfig(info);
                //根据文档类型读取词典
                var directory = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory + "dic");
                // The keyword file path is "<base>/dic/<type>.txt". When it is missing, the
                // previous keyword list is kept unchanged. The list is sorted so PopTips shows
                // suggestions alphabetically.
                var path = directory.FullName + Path.DirectorySeparatorChar + info.CurrDocumentType + ".txt";
                if (File.Exists(path))
                {
                    _keywordList.Clear();
                    _keywordList.AddRange(ConfigHelper.ReadFile(path));
                    _keywordList.Sort();
                }


                //根据文档类型读取高亮词典
                var directoryH = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory + "highlightDic");
                var pathH = directoryH.FullName + Path.DirectorySeparatorChar + info.CurrDocumentType + ".txt";
                if (File.Exists(pathH))
                {
                    _highlightKeywordList.Clear();
                    // The dictionary maps a word to a color name (black, red, green or blue) that
                    // Highlight turns into an RTF color index. A missing file keeps the old
                    // dictionary.
                    _highlightKeywordList = ConfigHelper.ReadFileDic(pathH);
                }
                // Recoloring moves the caret to position 0, so every font, size or type change
                // also resets the caret.
                Highlight(0);
            }
            catch (Exception exception)
            {
                // Reapplies the last successfully applied font to both controls and reports the
                // error, so a bad size string or font name never leaves the editor without a font.
                TxtEditor.Font = new Font(_fontFamily, _fontSize);

                //关键词下拉框字体大小
                popListBox.Font = new Font(_fontFamily, _fontSize);
                popListBox.ItemHeight = _fontSize * 2;
                MessageBox.Show(exception.Message, DradeZo.MircoEditor.Properties.Resources.Exception);
            }

        }

        /// <summary>
        /// 根据不同的代码类型高亮
        /// </summary>
        private void Highlight(int pos)
        {
            if (_isHighlight)
            {
                // Works on the raw RTF text: it rewrites the color table, wraps dictionary words
                // and comments in \cfN ... \cf0 color switches, then loads the result back.
                // Clearing first empties the control before the new RTF is assigned.
                var strRtf = TxtEditor.Rtf;
                TxtEditor.Clear();
                // When the RTF already has a color table, everything from "colortbl;" through its
                // closing brace is replaced, keeping the opening "{\" in front. The new table has
                // four entries used as cf1 to cf4; the leading ";" makes index 0 the default color
                // that \cf0 restores.
                var colorStart = strRtf.IndexOf("colortbl;", StringComparison.Ordinal);
                if (colorStart != -1)
                {
                    var colorEnd = strRtf.IndexOf('}', colorStart);
                    strRtf = strRtf.Remove(colorStart, colorEnd - colorStart + 1);
                    strRtf = strRtf.Insert(colorStart, "colortbl ;\\red0\\green0\\blue0;\\red255\\green0\\blue0;\\red0\\green128\\blue0;\\red0\\green0\\blue255;}");
                }
                else
                {
                    //添加颜色表
                    var rtfStart = strRtf.IndexOf("\\rtf", StringComparison.Ordinal);
                    // Without a color table, one is inserted in front of the first group brace
                    // after "\rtf". If no such brace exists, it goes one character before the
                    // first closing brace.
                    var posStart = strRtf.IndexOf('{', rtfStart);
                    if (posStart == -1)
                        posStart = strRtf.IndexOf('}', rtfStart) - 1;
                    strRtf = strRtf.Insert(posStart, "{\\colortbl ;\\red0\\green0\\blue0;\\red128\\green0\\blue0;\\red0\\green128\\blue0;\\red0\\green0\\blue255;}");
                }



                //高亮关键字
                foreach (var pair in _highlightKeywordList)
                {
                    // Unknown color names keep the cf1 default, so a dictionary entry with a
                    // misspelled color is drawn with the first table color.
                    var pairValue = pair.Value;
                    var color = "cf1";
                    switch (pairValue.ToLower())
                    {
                        case "black":
                            color = "cf1";
                            break;
                        case "red":
                            color = "cf2";
                            break;
                        case "green":
                            color = "cf3";
                            break;
                        case "blue":
                            color = "cf4";
                            break;
                        default:
                            break;
                    }
                    // The key is placed unescaped inside a word-bounded group and runs against the
                    // whole RTF source. Example: key "int" with value "blue" turns "int x" into
                    // "\cf4 int \cf0 x".
                    var ree = new Regex(@"\b(" + pair.Key + @")\b");
                    strRtf = ree.Replace(strRtf, (@"\" + color + pair.Key.Trim() + @" \cf0").Trim());
                }




                // In RTF a space after a control word is a delimiter, but a space before one is
                // literal text. The replacement above leaves "int \cf0" with that literal space.
                // When punctuation or a CJK character follows directly, as in "\cf4 int \cf0(",
                // this drops the space to give "\cf4 int\cf0(", so no extra character appears.
                var reColor = new Regex(@"\s+\\cf0(>|=|:|\.|\(|\)|=|[\u4e00-\u9fa5])");
                strRtf = reColor.Replace(strRtf, @"\cf0$1");


                // Line comments are colored with cf3 from "//" up to the next carriage return in
                // the RTF source, where the \cf0 reset is placed.
                var reComment = new Regex(@"(//[\s\S]*?)(?=(\r))");
                strRtf = reComment.Replace(strRtf, @"\cf3$1\cf0");

                // Only the text between "<!--" and "-->" is colored. Group 1 sits inside the
                // lookbehind, so $2 is the comment body.
                var reComment2 = new Regex(@"(?<=(\<\!--))([\s\S]*?)(?=(--\>))");
                strRtf = reComment2.Replace(strRtf, @"\cf2$2\cf0");

                // The caret goes back to the caller's position with nothing selected and is
                // scrolled into view. This is why callers pass the index they want to keep.
                TxtEditor.Rtf = strRtf;
                TxtEditor.SelectionStart = pos;
                TxtEditor.SelectionLength = 0;
                TxtEditor.ScrollToCaret();
                //刷新行号（Mono 设置 Rtf 时不触发文本改变事件）
                PanEditor.Refresh();
            }
        }

        /// <summary>
        /// 查找关键词并高亮
        /// </summary>
        public void HighlightKeyword(string keyWord, RichTextBox editor, Color color)
        {
            //没选择字体的语句
            var font = new Font(_fontFamily, _fontSize);
            // Not called by any other code in this class. It searches the plain Text and colors
            // each whole-word occurrence of keyWord via selection instead of RTF.
            int j;
            var i = keyWord.Length;
            var l = editor.Text.Length;
            var word = keyWord.ToCharArray();
            var iword = editor.Text.ToCharArray();
            if (i > l) return;
            // Brute-force scan of every start offset. After the inner loop, j equals the keyword
            // length only if all characters matched.
            for (var n = 0; n < l - i + 1; n++)
            {
                //文本索引表
                for (j = 0; j < i; j++)
                {
                    // 找关键词
                    if (iword[n + j] != word[j])
                        break;
                }
                //找到了
                if (j != keyWord.Length)
                    continue;
                // A match is colored only when it has a neighbor on both sides and both neighbors
                // are non-word characters. A match at offset 0 or ending at the last character is
                // left uncolored. Example: "a int(b" with "int" matches at 2, ' ' precedes and '('
                // follows, so offset 2, length 3 is colored.
                if (n >= 1)
                {
                    //取得前一个字
                    var bchar = iword[n - 1];
                    if (new Regex(@"\W").IsMatch(bchar.ToString(CultureInfo.InvariantCulture))
                        || new Regex(@"\s").IsMatch(bchar.ToString(CultureInfo.InvariantCulture)))
                    {
                        if (l > n + j)
                        {
                            //取得后一个字
                            var rchar = editor.Text.Substring(n + j, 1);
                            if (new Regex(@"\W").IsMatch(rchar)
                                || new Regex(@"\s").IsMatch(rchar))
                            {
                                // Applies both the form's current font and the requested color to
                                // the matched range; the selection is left on the last colored
                                // match.
                                editor.Select(n, keyWord.Length);
                                editor.SelectionFont = font;
                                editor.SelectionColor = color;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 字体大小改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TspCmbFontSize_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetFont();
        }

        /// <summary>
        /// 模板文件改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TspTemplate_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The chosen name maps to "<base>/template/<name>.txt". The placeholder item and
            // missing files are ignored.
            var directory = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory + "template");

            var path = TspTemplate.SelectedItem.ToString();
            path = directory.FullName + Path.DirectorySeparatorChar + path + ".txt";
            if (File.Exists(path))
            {
                //读取文件，以流的形式读取
                var sr = new StreamReader(path, Encoding.Default);
                // The template replaces the whole editor text. It is read with the system default
                // ANSI code page, unlike OpenFile, which uses the StreamReader default.
                TxtEditor.Text = sr.ReadToEnd();
                Highlight(0);
                sr.Close();
            }
        }


        /// <summary>
        /// 文本改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtEditor_TextChanged(object sender, EventArgs e)
        {
            // Auto-closes HTML-style tags: when the character just typed is ">" and ends an
            // opening tag, the matching closing tag is inserted after the caret. Runs on every
            // text change, not only typing, but is skipped after Backspace because of
            // _isDeleteKeyEnter.
            var pos = TxtEditor.SelectionStart;
            if (pos > 1 && !_isDeleteKeyEnter)
            {
                //自动补全字符串
                var str = TxtEditor.Text.Substring(0, TxtEditor.SelectionStart - 1);
                // str is the text before the just-typed character. It is narrowed to the span from
                // its last "<" up to that character, e.g. `<div class="a"`.
                var strIndex = str.LastIndexOf("<", StringComparison.Ordinal);
                if (strIndex >= 0)
                {
                    str = str.Substring(str.LastIndexOf("<", StringComparison.Ordinal), pos - 1 - str.LastIndexOf("<", StringComparison.Ordinal));
                }
                var keyChar = TxtEditor.Text.Substring(pos - 1, 1);
                // The tag counts as an opening tag only if no "/" (closing or self-closing tag)
                // and no ">" lies between the last "<" and the typed character. The
                // non-short-circuit & evaluates all three tests, which is harmless here.
                if (keyChar == ">" & strIndex >= 0 & !str.Contains("/") & !str.Contains(">"))
                {
                    // Attributes are cut at the first space, so `<div class="a"` yields "div" and
                    // the inserted text "</div>".
                    var tag = str.Replace("<", "").Replace(">", "");
                    if (tag.IndexOf(" ", StringComparison.Ordinal) > 0)
                    {
                        tag = tag.Substring(0, tag.IndexOf(" ", StringComparison.Ordinal));
                    }
                    tag = $"</{tag}>";

                    // If the text after the caret, with leading whitespace ignored, already begins
                    // with the same closing tag, nothing is inserted. This prevents duplicates
                    // when re-typing ">" on an existing pair.
                    if (TxtEditor.Text.Length > pos)
                    {
                        //比对tag
                        if (!TxtEditor.Text.Substring(pos).Trim().StartsWith(tag))
                        {
                            InsertString(pos, tag);
                        }
                    }
                    else
                    {
                        InsertString(pos, tag);
                    }
                }
            }
            //刷新行号
            PanEditor.Refresh();
        }

        /// <summary>
        /// 光标位置插入字符串
        /// </summary>
        /// <param name="pos">插入位置</param>
        /// <param name="appendstring">插入字符串</param>
        private void InsertString(int pos,string appendstring)
        {
            // The text is rebuilt from the two halves rather than via the selection, so any
            // existing formatting is lost until Highlight recolors it.
            var before = TxtEditor.Text.Substring(0, pos);
            var after = TxtEditor.Text.Substring(pos, TxtEditor.Text.Length - pos);
            TxtEditor.Text = before + appendstring + after;
            // The caret is set to pos, before the inserted text, so after "<div>" the cursor sits
            // between the tags. Highlight is then given the same pos so its caret restore keeps it
            // there.
            TxtEditor.SelectionStart = pos;
            TxtEditor.ScrollToCaret();
            Highlight(pos);
        }

        /// <summary>
        /// 编辑器按键按下
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtEditor_KeyDown(object sender, KeyEventArgs e)
        {
            // Key handling lives in EditorKeyDown so it can be invoked apart from this event
            // wiring.
            EditorKeyDown(sender, e);
        }

        /// <summary>
        /// 编辑器按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditorKeyDown(object sender, KeyEventArgs e)
        {
            // Cleared on every key so only the keystroke immediately before a TextChanged decides
            // whether tag auto-closing is suppressed.
            _isDeleteKeyEnter = false;
            var current = TxtEditor.SelectionStart;
            // Ctrl+A, Ctrl+C and Ctrl+V fall into empty branches and keep the RichTextBox's
            // built-in select-all, copy and paste.
            var key = e.Modifiers;
            //  判断是否有组合键 
            if (key == Keys.Control && e.KeyCode == Keys.A)
            {
            }
            else if ((key == Keys.Control && e.KeyCode == Keys.C))
            {
            }
            else if ((key == Keys.Control && e.KeyCode == Keys.V))
            {
            }
            else
            {
                if (key == Keys.Control && e.KeyCode == Keys.S)
                {
                    Save();
                }
                else if (key == Keys.Control && e.KeyCode == Keys.N)
                {
                    // Ctrl+N runs OpenFile, the same action as the Open menu, while the New menu
                    // item uses its own handler.
                    OpenFile();
                }
                else if (key == Keys.Control && e.KeyCode == Keys.K)
                {
                    // Ctrl+K formats and recolors the whole document; see FormatCode for which
                    // types are changed.
                    FormatCode();
                }
                else if ((e.KeyCode == Keys.ProcessKey))
                {
                    // ProcessKey is the code reported while an input method editor is composing.
                    // It is marked handled here, so the later ProcessKey branch in this chain is
                    // only reached by keys that fail this test.
                    e.Handled = true;
                }
                else
                {
                    // OemMinus ('-' or '_') triggers a suggestion lookup. The key then continues
                    // through the chain below, where, not being an accept key, it reaches the
                    // branch that hides a visible list.
                    if (e.KeyCode == Keys.OemMinus)
                    {
                        PopTips(e);
                    }
                    // Backspace suppresses tag auto-closing for the resulting TextChanged and
                    // closes the suggestion list.
                    if (e.KeyCode == Keys.Back)
                    {
                        _isDeleteKeyEnter = true;
                        popListBox.Hide();
                    }
                    else if (e.KeyCode == Keys.Up)
                    {
                        // While suggestions are shown, Up and Down move the list selection,
                        // clamped to the first and last item, and are marked handled so the caret
                        // does not move.
                        if (popListBox.Visible)
                        {
                            //在代码提示列表可见的情况下设定组合框选项索引为先前索引
                            _isMatched = true;
                            if (popListBox.SelectedIndex > 0)
                                popListBox.SelectedIndex -= 1;                  
                            e.Handled = true;
                        }
                    }
                    else if (e.KeyCode == Keys.Down)
                    {
                        if (popListBox.Visible)
                        {
                            //在代码提示列表可见的情况下设定组合框选项索引为下一索引
                            _isMatched = true;

                            if (popListBox.SelectedIndex < popListBox.Items.Count - 1)
                                popListBox.SelectedIndex += 1;

                            e.Handled = true;
                        }
                    }
                    else if (e.KeyValue >= (int)Keys.D0 && e.KeyValue <= (int)Keys.D9 || e.KeyValue >= (int)Keys.A && e.KeyValue <= (int)Keys.Z || e.KeyValue >= 'a' && e.KeyValue <= 'z')
                    {
                        // Digits and letters refresh the suggestion list. Letter keys report
                        // upper-case codes, and GetLastWordInput lower-cases the result.
                        PopTips(e);
                    }
                    else if (e.KeyValue == (int)Keys.ProcessKey)
                    {
                        //搜狗输入法
                        e.Handled = false;
                    }
                    else
                    {
                        // Any other key while the list is visible accepts or dismisses it: Tab,
                        // Space and Enter replace the typed prefix with the selected keyword, and
                        // every key in this branch hides the list.
                        if (popListBox.Visible)
                        {
                            //关键词列表可见
                            _isMatched = true;

                            //按下【Tab】、【空格】或【Enter】键
                            if (e.KeyCode == Keys.Tab || e.KeyCode == Keys.Space || e.KeyCode == Keys.Return)
                            {
                                try
                                {
                                    // _isMatched was set true just above, so this branch always
                                    // performs the replacement.
                                    if (_isMatched)
                                    {
                                        //替换输入
                                        var start = current - _typed.Length;
                                        // The typed prefix ends at the caret. Example: "pub" typed
                                        // with caret at 3 and _typed "pub" gives start 0. Picking
                                        // "public" makes the text "public" with the caret at 6,
                                        // then recolors from there.
                                        var pre = TxtEditor.Text.Substring(0, start);
                                        var next = popListBox.SelectedItem.ToString();
                                        var aft = TxtEditor.Text.Substring(current, TxtEditor.Text.Length - current);
                                        TxtEditor.Text = pre + next + aft;
                                        TxtEditor.SelectionStart = pre.Length + next.Length;
                                        TxtEditor.ScrollToCaret();
                                        Highlight(TxtEditor.SelectionStart);
                                    }
                                }
                                catch (Exception exception)
                                {
                                    // Out-of-range indices (e.g. _typed longer than the text
                                    // before the caret) land here. The prefix state is still reset
                                    // below.
                                    MessageBox.Show(exception.Message);
                                }
                                _typed = "";
                                _isMatched = false;
                                //阻止自动输入【Tab】、【空格】或【Enter】键
                                e.Handled = true;
                            }

                            // Also reached for keys such as arrows-left or punctuation, which
                            // close the list without inserting anything.
                            popListBox.Hide();
                        }
                        else
                        {
                            e.Handled = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 弹出智能提示框
        /// </summary>
        /// <param name="e"></param>
        private void PopTips(KeyEventArgs e)
        {
            // Runs on KeyDown, before the character is in the text. The prefix is the word before
            // the caret plus this key, e.g. text "a.fo" and key O give "foo".
            var key = (char)e.KeyValue;
            var wordStr = GetLastWordInput(key);
            popListBox.Items.Clear();
            foreach (var s in _keywordList)
            {
                // Case-insensitive prefix match over the sorted keyword list. An empty keyword
                // list always ends with the list hidden.
                if (s.ToLower().StartsWith(wordStr.ToLower()))
                {
                    popListBox.Items.Add(s);
                    // Reset on each added item, so the first match stays selected when the list
                    // opens.
                    popListBox.SelectedIndex = 0;
                }
            }

            if (popListBox.Items.Count > 0)
            {
                // The caret's pixel position is relative to TxtEditor, while the list is a child
                // of the form. One rounded-up line height plus the Menu strip height and 2 pixels
                // are added to Y, and the editor's left offset plus 2 to X, placing the list just
                // below the current line.
                var pos = TxtEditor.GetPositionFromCharIndex(TxtEditor.SelectionStart);
                pos.Y += (int)Math.Ceiling(TxtEditor.Font.GetHeight()) + Menu.Height + 2;
                pos.X += TxtEditor.Location.X + 2;
                popListBox.Location = pos;                   
                popListBox.BringToFront();
                popListBox.Show();
                // Stored so the later Tab, Space or Enter replacement knows how many characters
                // before the caret to overwrite.
                _typed = wordStr;
            }
            else
            {
                popListBox.Hide();
            }
        }


        /// <summary>  
        /// 得到某请求字符串的最后单词  
        /// 如：'aaa mm' => 'mm'  
        /// 'aaa=mm' => 'mm'  
        /// 'aaa.mm' => 'mm'  
        /// </summary>  
        /// <param name="val"></param>  
        /// <returns></returns>  
        private string GetLastWordInput(char val)
        {
            //找到当前行字符串  
            var lastWord = "";
            // Walks back from the character before the caret until a delimiter from _wordStartArr
            // ("<", space, quotes, ":", ".", "(", newline, "="). Setting i to 0 makes the
            // following decrement end the loop.
            var selectionStart = TxtEditor.SelectionStart;
            if (selectionStart > 0)
            {
                for (var i = selectionStart - 1; i >= 0; i--)
                {
                    //本次取得字符  
                    var currStr = TxtEditor.Text.Substring(i, 1);
                    if (checkWordInArr(_wordStartArr, currStr))
                        i = 0;
                    else
                        lastWord += currStr;
                }
                // Characters were collected right to left, so they are reversed. Example: scanning
                // "a.fo" back from the end collects "of", which becomes "fo".
                var arr = lastWord.ToCharArray();
                Array.Reverse(arr);
                lastWord = new string(arr);
            }
            // The pending key is appended, and the result is lower-cased and trimmed. With the
            // caret at 0 the prefix is just the key itself.
            return (lastWord + val).ToLower().Trim();
        }

        /// <summary>  
        /// 检查一个值是否在指定的数组中  
        /// </summary>  
        /// <param name="arr"></param>  
        /// <param name="word"></param>  
        /// <returns></returns>  
        private bool checkWordInArr(IEnumerable<string> arr, string word)
        {
            // Linear, ordinal, case-insensitive equality test. Callers pass single characters, so
            // this checks whether one character is a delimiter.
            foreach (string val in arr)
            {
                if (String.Compare(val, word, StringComparison.OrdinalIgnoreCase) == 0)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// 选中文档类型改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TspCmbDocumentType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A type change reloads the keyword and highlight dictionaries and saves the type, all
            // inside SetFont.
            SetFont();
        }

        /// <summary>
        /// 面板渲染，增加行号面板的渲染
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PanEditor_Paint(object sender, PaintEventArgs e)
        {
            ShowLineNo();
        }

        /// <summary>
        /// 增加行号
        /// </summary>
        private void ShowLineNo()
        {
            // Finds the first visible character (at the editor's top-left) and the one at the
            // bottom edge, with their line numbers and pixel positions, to know which lines the
            // gutter must label.
            var pos = new Point(0, 0);
            var firstIndex = TxtEditor.GetCharIndexFromPosition(pos);
            var firstLine = TxtEditor.GetLineFromCharIndex(firstIndex);
            var firstPos = TxtEditor.GetPositionFromCharIndex(firstIndex);

            // The probe point is measured in editor coordinates, while the numbers are drawn on
            // PanEditor. The two line up only because both controls start near the same vertical
            // position.
            pos.Y += TxtEditor.Height;
            var lastIndex = TxtEditor.GetCharIndexFromPosition(pos);
            var lastLine = TxtEditor.GetLineFromCharIndex(lastIndex);
            var lastPos = TxtEditor.GetPositionFromCharIndex(lastIndex);

            //  拿到Panel的Graphics
            var g = PanEditor.CreateGraphics();
            //  需要显示行号的字体
            var fbl = new Font(TxtEditor.Font, TxtEditor.Font.Style);
            //  笔刷颜色
            var br = new SolidBrush(Color.Gray);
            //  首先需要清理面板
            br.Color = PanEditor.BackColor;
            // The whole gutter is first filled with its own background color so old numbers vanish
            // when scrolling.
            g.FillRectangle(br, 0, 0, PanEditor.ClientRectangle.Width, PanEditor.ClientRectangle.Height);
            br.Color = Color.Gray;
            var rowSpace =(firstLine == lastLine) ? Convert.ToInt32(TxtEditor.Font.Size) : ((lastPos.Y - firstPos.Y) / (lastLine - firstLine));
            var dbfPos = Convert.ToInt32(fbl.Size * 1.0F);//为了保证右对齐
            var iPos = lastPos.Y + Convert.ToInt32(fbl.Size * 0.21F);//为了保证清空第一行数字不会上移
            // Numbers are zero-padded to the digit count of the last visible zero-based line
            // index. With lastLine 30, line index 5 is drawn as "06".
            var maxlen = lastLine.ToString(CultureInfo.InvariantCulture).Length;
            //  绘制行号
            for (var iLine = lastLine; iLine >= firstLine; --iLine)
            {
                // Drawing runs from the last visible line upward, stepping rowSpace pixels each
                // time. The start sits slightly below lastPos.Y, and x is offset by the font size.
                g.DrawString((iLine + 1).ToString(CultureInfo.InvariantCulture).PadLeft(maxlen, '0'), fbl, br, dbfPos, iPos);
                iPos = iPos - rowSpace;
            }
            g.Dispose();
            fbl.Dispose();
            br.Dispose();
        }


        /// <summary>
        /// 渲染页面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainForm_Paint(object sender, PaintEventArgs e)
        {

        }


        /// <summary>
        /// 文本框滚动页面刷新
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtEditor_VScroll(object sender, EventArgs e)
        {
            // The gutter is repainted on each vertical scroll so the numbers follow the visible
            // lines.
            PanEditor.Refresh();
        }



        /// <summary>
        /// 重启菜单单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RestartMenu_Click(object sender, EventArgs e)
        {
            // Restarts the process. Unsaved editor text is not kept, while settings already
            // written by SetFont survive.
            Application.Restart();
        }

        /// <summary>
        /// 编辑关键字
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditKeywords_Click(object sender, EventArgs e)
        {
            try
            {
                var directory = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory + "dic");
                // Opens the keyword folder in Explorer. Edited files only take effect when SetFont
                // next reloads them, e.g. after a document-type change or a restart.
                Process.Start("explorer.exe", directory.FullName);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, DradeZo.MircoEditor.Properties.Resources.Exception);
            }
        }

        /// <summary>
        /// 编辑模板
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditTemplate_Click(object sender, EventArgs e)
        {
            try
            {
                var directory = new DirectoryInfo(System.AppDomain.CurrentDomain.BaseDirectory + "template");
                // Opens the template folder in Explorer. The template drop-down is filled only in
                // MainForm_Load, so new files appear after a restart.
                Process.Start("explorer.exe", directory.FullName);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, DradeZo.MircoEditor.Properties.Resources.Exception);
            }
        }

        /// <summary>
        /// 格式化代码
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormatCode_Click(object sender, EventArgs e)
        {
            FormatCode();
        }

        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TosCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // Copies the entire editor text, not just the selection. The true argument keeps
                // the data on the clipboard after the program exits.
                Clipboard.SetDataObject(TxtEditor.Text,true);
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, DradeZo.MircoEditor.Properties.Resources.Exception);
            }
        }


        /// <summary>
        /// 粘贴
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TosPast_Click(object sender, EventArgs e)
        {
            try
            {
                var iData = Clipboard.GetDataObject();
                if (iData != null && iData.GetDataPresent(DataFormats.Text))
                {
                    // Paste replaces the whole document with the clipboard text rather than
                    // inserting at the caret.
                    TxtEditor.Text = (string)iData.GetData(DataFormats.Text);
                }
            }
            catch (Exception exception)
            {
                MessageBox.Show(exception.Message, DradeZo.MircoEditor.Properties.Resources.Exception);
            }
        }


        /// <summary>
        /// 全选
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TosSelectAll_Click(object sender, EventArgs e)
        {
            TxtEditor.SelectAll();
        }


        /// <summary>
        /// 编辑器单击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TxtEditor_MouseDown(object sender, MouseEventArgs e)
        {
            // Clicking elsewhere in the editor closes the suggestion list without inserting
            // anything.
            popListBox.Hide();
        }

        /// <summary>
        /// 开启高亮
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void HighLightCode_Click(object sender, EventArgs e)
        {
            InitHighlight();
        }


        /// <summary>
        /// 高亮菜单单机事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 高亮ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            InitHighlight();
        }

        /// <summary>
        /// 初始化高亮设置
        /// </summary>
        private void InitHighlight()
        {
            // Toggles highlighting and keeps both menu entries' text and check mark in sync.
            // _isHighlight starts false, so the call in MainForm_Load turns it on.
            if (_isHighlight)
            {
                _isHighlight = false;
                // Turning highlighting off does not strip existing colors. It only stops later
                // Highlight calls from recoloring.
                高亮ToolStripMenuItem.Text = 代码高亮ToolStripMenuItem.Text = DradeZo.MircoEditor.Properties.Resources.CancleHighlight;
                代码高亮ToolStripMenuItem.Checked = 高亮ToolStripMenuItem.Checked = false;
            }
            else
            {
                _isHighlight = true;
                高亮ToolStripMenuItem.Text = 代码高亮ToolStripMenuItem.Text = DradeZo.MircoEditor.Properties.Resources.EnableHighlight;
                代码高亮ToolStripMenuItem.Checked = 高亮ToolStripMenuItem.Checked = true;
                // Recoloring runs immediately when highlighting is switched on and moves the caret
                // to the start.
                Highlight(0);
            }
        }

        /// <summary>
        /// 打开文件菜单单机事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 打开ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFile();
        }

        /// <summary>
        /// 打开文件
        /// </summary>
        private void OpenFile()
        {

            // An empty FileName makes the dialog open with no preselected name. Filter and title
            // come from resources.
            using (var dialog = new OpenFileDialog
            {
                FileName = "",
                Filter = DradeZo.MircoEditor.Properties.Resources.OpenFilter,
                Title = DradeZo.MircoEditor.Properties.Resources.OpenTitle
            })
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // The path is remembered so that Save overwrites this file after confirmation
                    // instead of asking for a new name.
                    _currentFilePath = dialog.FileName;
                    // Reads with the StreamReader default encoding, UTF-8 with byte-order-mark
                    // detection, then recolors from the start.
                    var sr = new StreamReader(dialog.FileName);
                    TxtEditor.Text = sr.ReadToEnd();
                    Highlight(0);
                    sr.Close();
                }
            }
        }

        /// <summary>
        /// 退出菜单单机事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 退出ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Application.Exit();
        }
        
        /// <summary>
        /// 保存菜单单机事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 保存ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Save();
        }
        /// <summary>
        /// 保存
        /// </summary>
        private void Save()
        {

            // With no remembered path (fresh start or after New), a Save dialog asks for the
            // target, proposing "Untitled". Cancelling writes nothing and keeps the path empty.
            if (string.IsNullOrEmpty(_currentFilePath))
            {
                using (var dialog = new SaveFileDialog
                {
                    FileName = "Untitled",
                    Filter = DradeZo.MircoEditor.Properties.Resources.SaveFilter,
                    Title = DradeZo.MircoEditor.Properties.Resources.SaveTitle
                })
                {
                    if (dialog.ShowDialog() == DialogResult.OK)
                    {
                        // After the first save the chosen path is reused, so later saves go
                        // through the confirmation branch below.
                        _currentFilePath = dialog.FileName;
                        var sw = new StreamWriter(dialog.FileName);
                        sw.Write(TxtEditor.Text);
                        sw.Close();
                    }
                }
            }
            else
            {
                // Overwriting an existing path needs explicit OK. The StreamWriter writes UTF-8
                // without a byte-order mark and replaces the file's contents.
                if (MessageBox.Show(Properties.Resources.SaveConfirm, Properties.Resources.AlertMsg,
                    MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
                {
                    var sw = new StreamWriter(_currentFilePath);
                    sw.Write(TxtEditor.Text);
                    sw.Close();
                }
            }
        }


        /// <summary>
        /// 格式化菜单单机事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 格式化代码ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            FormatCode();
        }


        /// <summary>
        /// 格式化代码
        /// </summary>
        private void FormatCode()
        {
            // The document type is read from the saved config, which SetFont keeps in step with
            // the drop-down.
            var info = ConfigHelper.GetConfig<ConfigInfo>();
            // Only "html" and "javascript", case-insensitively, are reformatted. Every other type
            // keeps its text, but Highlight still runs and resets the caret to 0.
            switch (info.CurrDocumentType.ToLower())
            {
                case "html":
                case "javascript":
                    TxtEditor.Text = HtmlFormater.FormatHtml(TxtEditor.Text, true);
                    break;
                default:

                    break;
            }
            Highlight(0);
        }

        /// <summary>
        /// 关键字下拉列表选择索引改变事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popListBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any selection change in the suggestion list sends focus back so keystrokes keep
            // reaching EditorKeyDown.
            TxtEditor.Focus();
        }

        /// <summary>
        /// 关键字下拉列表按键事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popListBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Keys pressed while the list has focus only refocus the editor. The key itself is not
            // forwarded.
            TxtEditor.Focus();
        }

        /// <summary>
        /// 关键字下拉列表双击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void popListBox_DoubleClick(object sender, EventArgs e)
        {
            // Double-click only closes the list and refocuses the editor. No keyword is inserted
            // here; insertion happens only through Tab, Space or Enter in EditorKeyDown.
            if (popListBox.SelectedItems.Count == 1)
            {
                popListBox.Hide();
                //双击listBox后光标自动跳回定位符
                TxtEditor.Focus();
            }
        }

        /// <summary>
        /// 新建未被保存过的文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void 新建ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Clearing the path makes the next Save ask for a file name. The document type, font
            // and template selection stay as they are.
            _currentFilePath = "";
            TxtEditor.Text = "";
        }

    }
}
