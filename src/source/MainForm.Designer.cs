namespace DradeZo.MircoEditor
{
    partial class MainForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.Menu = new System.Windows.Forms.MenuStrip();
            this.TspCmbDocumentType = new System.Windows.Forms.ToolStripComboBox();
            this.TspCmbFonts = new System.Windows.Forms.ToolStripComboBox();
            this.TspCmbFontSize = new System.Windows.Forms.ToolStripComboBox();
            this.TspTemplate = new System.Windows.Forms.ToolStripComboBox();
            this.TxtEditor = new System.Windows.Forms.RichTextBox();
            this.HTMLContextMenuStrip = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.Html格式化toolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.高亮ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.TosCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.TosPast = new System.Windows.Forms.ToolStripMenuItem();
            this.TosSelectAll = new System.Windows.Forms.ToolStripMenuItem();
            this.PanEditor = new System.Windows.Forms.Panel();
            this.popListBox = new DradeZo.MircoEditor.Library.PopListBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.文件ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.新建ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.打开ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.保存ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.重启ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.退出ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.格式化代码ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.代码高亮ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑关键字ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.编辑模板ToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu.SuspendLayout();
            this.HTMLContextMenuStrip.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // Menu
            // 
            this.Menu.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.Menu.Dock = System.Windows.Forms.DockStyle.None;
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.TspCmbDocumentType,
            this.TspCmbFonts,
            this.TspCmbFontSize,
            this.TspTemplate});
            this.Menu.Location = new System.Drawing.Point(383, 0);
            this.Menu.Name = "Menu";
            this.Menu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.Menu.Size = new System.Drawing.Size(512, 29);
            this.Menu.TabIndex = 0;
            this.Menu.Text = "menuStrip1";
            // 
            // TspCmbDocumentType
            // 
            this.TspCmbDocumentType.Name = "TspCmbDocumentType";
            this.TspCmbDocumentType.Size = new System.Drawing.Size(100, 25);
            this.TspCmbDocumentType.SelectedIndexChanged += new System.EventHandler(this.TspCmbDocumentType_SelectedIndexChanged);
            // 
            // TspCmbFonts
            // 
            this.TspCmbFonts.Name = "TspCmbFonts";
            this.TspCmbFonts.Size = new System.Drawing.Size(200, 25);
            this.TspCmbFonts.SelectedIndexChanged += new System.EventHandler(this.TspCmbFonts_SelectedIndexChanged);
            // 
            // TspCmbFontSize
            // 
            this.TspCmbFontSize.Name = "TspCmbFontSize";
            this.TspCmbFontSize.Size = new System.Drawing.Size(75, 25);
            this.TspCmbFontSize.SelectedIndexChanged += new System.EventHandler(this.TspCmbFontSize_SelectedIndexChanged);
            // 
            // TspTemplate
            // 
            this.TspTemplate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.TspTemplate.Name = "TspTemplate";
            this.TspTemplate.Size = new System.Drawing.Size(121, 25);
            this.TspTemplate.SelectedIndexChanged += new System.EventHandler(this.TspTemplate_SelectedIndexChanged);
            // 
            // TxtEditor
            // 
            this.TxtEditor.AcceptsTab = true;
            this.TxtEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TxtEditor.AutoWordSelection = true;
            this.TxtEditor.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.TxtEditor.ContextMenuStrip = this.HTMLContextMenuStrip;
            this.TxtEditor.Location = new System.Drawing.Point(43, 31);
            this.TxtEditor.Name = "TxtEditor";
            this.TxtEditor.Size = new System.Drawing.Size(852, 396);
            this.TxtEditor.TabIndex = 1;
            this.TxtEditor.Text = "";
            this.TxtEditor.VScroll += new System.EventHandler(this.TxtEditor_VScroll);
            this.TxtEditor.TextChanged += new System.EventHandler(this.TxtEditor_TextChanged);
            this.TxtEditor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TxtEditor_KeyDown);
            this.TxtEditor.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TxtEditor_MouseDown);
            // 
            // HTMLContextMenuStrip
            // 
            this.HTMLContextMenuStrip.AllowDrop = true;
            this.HTMLContextMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Html格式化toolStripMenuItem,
            this.高亮ToolStripMenuItem,
            this.TosCopy,
            this.TosPast,
            this.TosSelectAll});
            this.HTMLContextMenuStrip.Name = "contextMenuStrip1";
            this.HTMLContextMenuStrip.Size = new System.Drawing.Size(153, 136);
            // 
            // Html格式化toolStripMenuItem
            // 
            this.Html格式化toolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.Html格式化toolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("Html格式化toolStripMenuItem.Image")));
            this.Html格式化toolStripMenuItem.Name = "Html格式化toolStripMenuItem";
            this.Html格式化toolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.Html格式化toolStripMenuItem.Text = "格式化";
            this.Html格式化toolStripMenuItem.Click += new System.EventHandler(this.FormatCode_Click);
            // 
            // 高亮ToolStripMenuItem
            // 
            this.高亮ToolStripMenuItem.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Bold);
            this.高亮ToolStripMenuItem.Name = "高亮ToolStripMenuItem";
            this.高亮ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.高亮ToolStripMenuItem.Text = "高亮";
            this.高亮ToolStripMenuItem.Click += new System.EventHandler(this.高亮ToolStripMenuItem_Click);
            // 
            // TosCopy
            // 
            this.TosCopy.Image = ((System.Drawing.Image)(resources.GetObject("TosCopy.Image")));
            this.TosCopy.Name = "TosCopy";
            this.TosCopy.Size = new System.Drawing.Size(152, 22);
            this.TosCopy.Text = "复制";
            this.TosCopy.Click += new System.EventHandler(this.TosCopy_Click);
            // 
            // TosPast
            // 
            this.TosPast.Image = ((System.Drawing.Image)(resources.GetObject("TosPast.Image")));
            this.TosPast.Name = "TosPast";
            this.TosPast.Size = new System.Drawing.Size(152, 22);
            this.TosPast.Text = "粘贴";
            this.TosPast.Click += new System.EventHandler(this.TosPast_Click);
            // 
            // TosSelectAll
            // 
            this.TosSelectAll.Image = ((System.Drawing.Image)(resources.GetObject("TosSelectAll.Image")));
            this.TosSelectAll.Name = "TosSelectAll";
            this.TosSelectAll.Size = new System.Drawing.Size(152, 22);
            this.TosSelectAll.Text = "全选";
            this.TosSelectAll.Click += new System.EventHandler(this.TosSelectAll_Click);
            // 
            // PanEditor
            // 
            this.PanEditor.Location = new System.Drawing.Point(0, 28);
            this.PanEditor.Name = "PanEditor";
            this.PanEditor.Size = new System.Drawing.Size(48, 399);
            this.PanEditor.TabIndex = 3;
            this.PanEditor.Paint += new System.Windows.Forms.PaintEventHandler(this.PanEditor_Paint);
            // 
            // popListBox
            // 
            this.popListBox.BackColor = System.Drawing.SystemColors.ScrollBar;
            this.popListBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.popListBox.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.popListBox.FormattingEnabled = true;
            this.popListBox.Location = new System.Drawing.Point(244, 185);
            this.popListBox.Name = "popListBox";
            this.popListBox.Size = new System.Drawing.Size(338, 184);
            this.popListBox.TabIndex = 2;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.文件ToolStripMenuItem,
            this.编辑ToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(895, 25);
            this.menuStrip1.TabIndex = 4;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // 文件ToolStripMenuItem
            // 
            this.文件ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.新建ToolStripMenuItem,
            this.打开ToolStripMenuItem,
            this.保存ToolStripMenuItem,
            this.重启ToolStripMenuItem,
            this.退出ToolStripMenuItem});
            this.文件ToolStripMenuItem.Name = "文件ToolStripMenuItem";
            this.文件ToolStripMenuItem.Size = new System.Drawing.Size(58, 21);
            this.文件ToolStripMenuItem.Text = "文件(&F)";
            // 
            // 新建ToolStripMenuItem
            // 
            this.新建ToolStripMenuItem.Name = "新建ToolStripMenuItem";
            this.新建ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.新建ToolStripMenuItem.Text = "新建(&N)";
            this.新建ToolStripMenuItem.Click += new System.EventHandler(this.新建ToolStripMenuItem_Click);
            // 
            // 打开ToolStripMenuItem
            // 
            this.打开ToolStripMenuItem.Name = "打开ToolStripMenuItem";
            this.打开ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.打开ToolStripMenuItem.Text = "打开(&O)";
            this.打开ToolStripMenuItem.Click += new System.EventHandler(this.打开ToolStripMenuItem_Click);
            // 
            // 保存ToolStripMenuItem
            // 
            this.保存ToolStripMenuItem.Name = "保存ToolStripMenuItem";
            this.保存ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.保存ToolStripMenuItem.Text = "保存(&S)";
            this.保存ToolStripMenuItem.Click += new System.EventHandler(this.保存ToolStripMenuItem_Click);
            // 
            // 重启ToolStripMenuItem
            // 
            this.重启ToolStripMenuItem.Name = "重启ToolStripMenuItem";
            this.重启ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.重启ToolStripMenuItem.Text = "重启(&R)";
            this.重启ToolStripMenuItem.Click += new System.EventHandler(this.RestartMenu_Click);
            // 
            // 退出ToolStripMenuItem
            // 
            this.退出ToolStripMenuItem.Name = "退出ToolStripMenuItem";
            this.退出ToolStripMenuItem.Size = new System.Drawing.Size(118, 22);
            this.退出ToolStripMenuItem.Text = "退出(&X)";
            this.退出ToolStripMenuItem.Click += new System.EventHandler(this.退出ToolStripMenuItem_Click);
            // 
            // 编辑ToolStripMenuItem
            // 
            this.编辑ToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.格式化代码ToolStripMenuItem,
            this.代码高亮ToolStripMenuItem,
            this.编辑关键字ToolStripMenuItem,
            this.编辑模板ToolStripMenuItem});
            this.编辑ToolStripMenuItem.Name = "编辑ToolStripMenuItem";
            this.编辑ToolStripMenuItem.Size = new System.Drawing.Size(59, 21);
            this.编辑ToolStripMenuItem.Text = "编辑(&E)";
            // 
            // 格式化代码ToolStripMenuItem
            // 
            this.格式化代码ToolStripMenuItem.Name = "格式化代码ToolStripMenuItem";
            this.格式化代码ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.格式化代码ToolStripMenuItem.Text = "格式化代码";
            this.格式化代码ToolStripMenuItem.Click += new System.EventHandler(this.格式化代码ToolStripMenuItem_Click);
            // 
            // 代码高亮ToolStripMenuItem
            // 
            this.代码高亮ToolStripMenuItem.Checked = true;
            this.代码高亮ToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.代码高亮ToolStripMenuItem.Name = "代码高亮ToolStripMenuItem";
            this.代码高亮ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.代码高亮ToolStripMenuItem.Text = "开启代码高亮";
            this.代码高亮ToolStripMenuItem.Click += new System.EventHandler(this.HighLightCode_Click);
            // 
            // 编辑关键字ToolStripMenuItem
            // 
            this.编辑关键字ToolStripMenuItem.Name = "编辑关键字ToolStripMenuItem";
            this.编辑关键字ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.编辑关键字ToolStripMenuItem.Text = "编辑关键字";
            this.编辑关键字ToolStripMenuItem.Click += new System.EventHandler(this.EditKeywords_Click);
            // 
            // 编辑模板ToolStripMenuItem
            // 
            this.编辑模板ToolStripMenuItem.Name = "编辑模板ToolStripMenuItem";
            this.编辑模板ToolStripMenuItem.Size = new System.Drawing.Size(152, 22);
            this.编辑模板ToolStripMenuItem.Text = "编辑模板文件";
            this.编辑模板ToolStripMenuItem.Click += new System.EventHandler(this.EditTemplate_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(895, 427);
            this.Controls.Add(this.TxtEditor);
            this.Controls.Add(this.PanEditor);
            this.Controls.Add(this.popListBox);
            this.Controls.Add(this.Menu);
            this.Controls.Add(this.menuStrip1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.Menu;
            this.Name = "MainForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Simple Editor";
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
            this.Menu.ResumeLayout(false);
            this.Menu.PerformLayout();
            this.HTMLContextMenuStrip.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private new System.Windows.Forms.MenuStrip Menu;
        private System.Windows.Forms.ToolStripComboBox TspCmbDocumentType;
        private System.Windows.Forms.ToolStripComboBox TspCmbFonts;
        private System.Windows.Forms.RichTextBox TxtEditor;
        private System.Windows.Forms.ToolStripComboBox TspCmbFontSize;
        private DradeZo.MircoEditor.Library.PopListBox popListBox;
        private System.Windows.Forms.ToolStripComboBox TspTemplate;
        private System.Windows.Forms.Panel PanEditor;
        private System.Windows.Forms.ContextMenuStrip HTMLContextMenuStrip;
        private System.Windows.Forms.ToolStripMenuItem Html格式化toolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem TosCopy;
        private System.Windows.Forms.ToolStripMenuItem TosPast;
        private System.Windows.Forms.ToolStripMenuItem TosSelectAll;
        private System.Windows.Forms.ToolStripMenuItem 高亮ToolStripMenuItem;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem 文件ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 新建ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 打开ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 保存ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 重启ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 退出ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 格式化代码ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 代码高亮ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑关键字ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem 编辑模板ToolStripMenuItem;
    }
}
