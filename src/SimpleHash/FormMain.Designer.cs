namespace SimpleHash
{
    partial class FormMain
    {
        ///<summary>必要なデザイナー変数です。</summary>
        private System.ComponentModel.IContainer components = null;

        ///<summary>使用中のリソースをすべてクリーンアップします。</summary>
        ///<param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        ///<summary>デザイナー サポートに必要なメソッドです。</summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.contextMenuStripTableTitle = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemAllCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.contextMenuStripTableValue = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemCopy = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemCalculate = new System.Windows.Forms.ToolStripMenuItem();
            this.toolTipCompareHash = new System.Windows.Forms.ToolTip(this.components);
            this.contextMenuStripSetting = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.toolStripMenuItemMD5 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSHA1 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSHA256 = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemLower = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemSendTo = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemGetHash = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripTextBoxGetHash = new System.Windows.Forms.ToolStripTextBox();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripMenuItemVersion = new System.Windows.Forms.ToolStripMenuItem();
            this.buttonMainOK = new System.Windows.Forms.Button();
            this.pictureBoxCompareResultNone = new System.Windows.Forms.PictureBox();
            this.labelCompareHash = new System.Windows.Forms.Label();
            this.textBoxCompareHash = new System.Windows.Forms.TextBox();
            this.labelCompareHashSource = new System.Windows.Forms.Label();
            this.panelMain = new System.Windows.Forms.Panel();
            this.pictureBoxCompareResultNG = new System.Windows.Forms.PictureBox();
            this.pictureBoxCompareResultOK = new System.Windows.Forms.PictureBox();
            this.progressBarCalculation = new System.Windows.Forms.ProgressBar();
            this.dataGridViewHash = new System.Windows.Forms.DataGridView();
            this.ColumnType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ColumnValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.backgroundWorkerHash = new System.ComponentModel.BackgroundWorker();
            this.contextMenuStripTableTitle.SuspendLayout();
            this.contextMenuStripTableValue.SuspendLayout();
            this.contextMenuStripSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompareResultNone)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompareResultNG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompareResultOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHash)).BeginInit();
            this.SuspendLayout();
            // 
            // contextMenuStripTableTitle
            // 
            this.contextMenuStripTableTitle.AllowMerge = false;
            this.contextMenuStripTableTitle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemAllCopy});
            this.contextMenuStripTableTitle.Name = "contextMenuStripTableTitle";
            this.contextMenuStripTableTitle.ShowImageMargin = false;
            this.contextMenuStripTableTitle.ShowItemToolTips = false;
            this.contextMenuStripTableTitle.Size = new System.Drawing.Size(220, 26);
            // 
            // toolStripMenuItemAllCopy
            // 
            this.toolStripMenuItemAllCopy.Name = "toolStripMenuItemAllCopy";
            this.toolStripMenuItemAllCopy.Size = new System.Drawing.Size(219, 22);
            this.toolStripMenuItemAllCopy.Text = "すべてクリップボードへコピー";
            this.toolStripMenuItemAllCopy.Click += new System.EventHandler(this.toolStripMenuItemAllCopy_Click);
            // 
            // contextMenuStripTableValue
            // 
            this.contextMenuStripTableValue.AllowMerge = false;
            this.contextMenuStripTableValue.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemCopy,
            this.toolStripMenuItemCalculate});
            this.contextMenuStripTableValue.Name = "contextMenuStripTableValue";
            this.contextMenuStripTableValue.ShowImageMargin = false;
            this.contextMenuStripTableValue.ShowItemToolTips = false;
            this.contextMenuStripTableValue.Size = new System.Drawing.Size(176, 48);
            // 
            // toolStripMenuItemCopy
            // 
            this.toolStripMenuItemCopy.Name = "toolStripMenuItemCopy";
            this.toolStripMenuItemCopy.ShowShortcutKeys = false;
            this.toolStripMenuItemCopy.Size = new System.Drawing.Size(175, 22);
            this.toolStripMenuItemCopy.Text = "クリップボードへコピー";
            this.toolStripMenuItemCopy.Click += new System.EventHandler(this.toolStripMenuItemCopy_Click);
            // 
            // toolStripMenuItemCalculate
            // 
            this.toolStripMenuItemCalculate.Name = "toolStripMenuItemCalculate";
            this.toolStripMenuItemCalculate.Size = new System.Drawing.Size(175, 22);
            this.toolStripMenuItemCalculate.Text = "ハッシュ値の取得";
            this.toolStripMenuItemCalculate.Click += new System.EventHandler(this.toolStripMenuItemCalculate_Click);
            // 
            // toolTipCompareHash
            // 
            this.toolTipCompareHash.AutoPopDelay = 5000;
            this.toolTipCompareHash.InitialDelay = 100;
            this.toolTipCompareHash.ReshowDelay = 100;
            // 
            // contextMenuStripSetting
            // 
            this.contextMenuStripSetting.AllowMerge = false;
            this.contextMenuStripSetting.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemMD5,
            this.toolStripMenuItemSHA1,
            this.toolStripMenuItemSHA256,
            this.toolStripSeparator1,
            this.toolStripMenuItemLower,
            this.toolStripMenuItemSendTo,
            this.toolStripSeparator2,
            this.toolStripMenuItemGetHash,
            this.toolStripTextBoxGetHash,
            this.toolStripSeparator3,
            this.toolStripMenuItemVersion});
            this.contextMenuStripSetting.Name = "contextMenuStripSetting";
            this.contextMenuStripSetting.ShowCheckMargin = true;
            this.contextMenuStripSetting.ShowImageMargin = false;
            this.contextMenuStripSetting.ShowItemToolTips = false;
            this.contextMenuStripSetting.Size = new System.Drawing.Size(221, 225);
            this.contextMenuStripSetting.Text = "設定";
            this.contextMenuStripSetting.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStripSetting_Opening);
            // 
            // toolStripMenuItemMD5
            // 
            this.toolStripMenuItemMD5.Checked = true;
            this.toolStripMenuItemMD5.CheckOnClick = true;
            this.toolStripMenuItemMD5.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemMD5.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMenuItemMD5.Name = "toolStripMenuItemMD5";
            this.toolStripMenuItemMD5.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemMD5.Text = "MD5";
            this.toolStripMenuItemMD5.CheckedChanged += new System.EventHandler(this.toolStripMenuItemMD5_CheckedChanged);
            // 
            // toolStripMenuItemSHA1
            // 
            this.toolStripMenuItemSHA1.Checked = true;
            this.toolStripMenuItemSHA1.CheckOnClick = true;
            this.toolStripMenuItemSHA1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemSHA1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMenuItemSHA1.Name = "toolStripMenuItemSHA1";
            this.toolStripMenuItemSHA1.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemSHA1.Text = "SHA1";
            this.toolStripMenuItemSHA1.CheckedChanged += new System.EventHandler(this.toolStripMenuItemSHA1_CheckedChanged);
            // 
            // toolStripMenuItemSHA256
            // 
            this.toolStripMenuItemSHA256.Checked = true;
            this.toolStripMenuItemSHA256.CheckOnClick = true;
            this.toolStripMenuItemSHA256.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemSHA256.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMenuItemSHA256.Name = "toolStripMenuItemSHA256";
            this.toolStripMenuItemSHA256.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemSHA256.Text = "SHA256";
            this.toolStripMenuItemSHA256.CheckedChanged += new System.EventHandler(this.toolStripMenuItemSHA256_CheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(217, 6);
            // 
            // toolStripMenuItemLower
            // 
            this.toolStripMenuItemLower.CheckOnClick = true;
            this.toolStripMenuItemLower.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMenuItemLower.Name = "toolStripMenuItemLower";
            this.toolStripMenuItemLower.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemLower.Text = "ハッシュ値に小文字を使用";
            this.toolStripMenuItemLower.CheckedChanged += new System.EventHandler(this.toolStripMenuItemLower_CheckedChanged);
            // 
            // toolStripMenuItemSendTo
            // 
            this.toolStripMenuItemSendTo.Checked = true;
            this.toolStripMenuItemSendTo.CheckOnClick = true;
            this.toolStripMenuItemSendTo.CheckState = System.Windows.Forms.CheckState.Checked;
            this.toolStripMenuItemSendTo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMenuItemSendTo.Name = "toolStripMenuItemSendTo";
            this.toolStripMenuItemSendTo.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemSendTo.Text = "「送る」メニューに登録";
            this.toolStripMenuItemSendTo.CheckedChanged += new System.EventHandler(this.toolStripMenuItemSendTo_CheckedChanged);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(217, 6);
            // 
            // toolStripMenuItemGetHash
            // 
            this.toolStripMenuItemGetHash.Enabled = false;
            this.toolStripMenuItemGetHash.Name = "toolStripMenuItemGetHash";
            this.toolStripMenuItemGetHash.ShowShortcutKeys = false;
            this.toolStripMenuItemGetHash.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemGetHash.Text = "文字列のハッシュ値を取得";
            this.toolStripMenuItemGetHash.Click += new System.EventHandler(this.toolStripMenuItemGetHash_Click);
            // 
            // toolStripTextBoxGetHash
            // 
            this.toolStripTextBoxGetHash.BackColor = System.Drawing.SystemColors.ControlLight;
            this.toolStripTextBoxGetHash.MaxLength = 256;
            this.toolStripTextBoxGetHash.Name = "toolStripTextBoxGetHash";
            this.toolStripTextBoxGetHash.Size = new System.Drawing.Size(150, 25);
            this.toolStripTextBoxGetHash.TextChanged += new System.EventHandler(this.toolStripTextBoxGetHash_TextChanged);
            // 
            // toolStripSeparator3
            // 
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            this.toolStripSeparator3.Size = new System.Drawing.Size(217, 6);
            // 
            // toolStripMenuItemVersion
            // 
            this.toolStripMenuItemVersion.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripMenuItemVersion.Name = "toolStripMenuItemVersion";
            this.toolStripMenuItemVersion.ShowShortcutKeys = false;
            this.toolStripMenuItemVersion.Size = new System.Drawing.Size(220, 22);
            this.toolStripMenuItemVersion.Text = "バージョン情報";
            this.toolStripMenuItemVersion.Click += new System.EventHandler(this.toolStripMenuItemVersion_Click);
            // 
            // buttonMainOK
            // 
            this.buttonMainOK.Location = new System.Drawing.Point(374, 46);
            this.buttonMainOK.Name = "buttonMainOK";
            this.buttonMainOK.Size = new System.Drawing.Size(75, 23);
            this.buttonMainOK.TabIndex = 3;
            this.buttonMainOK.Text = "OK";
            this.buttonMainOK.UseVisualStyleBackColor = true;
            this.buttonMainOK.Click += new System.EventHandler(this.buttonOK_Click);
            this.buttonMainOK.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.buttonMainOK_HelpRequested);
            // 
            // pictureBoxCompareResultNone
            // 
            this.pictureBoxCompareResultNone.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCompareResultNone.Image")));
            this.pictureBoxCompareResultNone.Location = new System.Drawing.Point(3, 0);
            this.pictureBoxCompareResultNone.Name = "pictureBoxCompareResultNone";
            this.pictureBoxCompareResultNone.Size = new System.Drawing.Size(51, 46);
            this.pictureBoxCompareResultNone.TabIndex = 4;
            this.pictureBoxCompareResultNone.TabStop = false;
            // 
            // labelCompareHash
            // 
            this.labelCompareHash.AutoSize = true;
            this.labelCompareHash.Location = new System.Drawing.Point(62, 3);
            this.labelCompareHash.Name = "labelCompareHash";
            this.labelCompareHash.Size = new System.Drawing.Size(116, 18);
            this.labelCompareHash.TabIndex = 5;
            this.labelCompareHash.Text = "比較対象ハッシュ値";
            // 
            // textBoxCompareHash
            // 
            this.textBoxCompareHash.BackColor = System.Drawing.SystemColors.Control;
            this.textBoxCompareHash.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.textBoxCompareHash.Location = new System.Drawing.Point(57, 21);
            this.textBoxCompareHash.Name = "textBoxCompareHash";
            this.textBoxCompareHash.ReadOnly = true;
            this.textBoxCompareHash.ShortcutsEnabled = false;
            this.textBoxCompareHash.Size = new System.Drawing.Size(392, 19);
            this.textBoxCompareHash.TabIndex = 6;
            this.textBoxCompareHash.TabStop = false;
            // 
            // labelCompareHashSource
            // 
            this.labelCompareHashSource.AutoSize = true;
            this.labelCompareHashSource.Location = new System.Drawing.Point(184, 3);
            this.labelCompareHashSource.Name = "labelCompareHashSource";
            this.labelCompareHashSource.Size = new System.Drawing.Size(42, 18);
            this.labelCompareHashSource.TabIndex = 7;
            this.labelCompareHashSource.Text = "label1";
            this.labelCompareHashSource.Visible = false;
            // 
            // panelMain
            // 
            this.panelMain.ContextMenuStrip = this.contextMenuStripSetting;
            this.panelMain.Controls.Add(this.pictureBoxCompareResultNG);
            this.panelMain.Controls.Add(this.pictureBoxCompareResultOK);
            this.panelMain.Controls.Add(this.progressBarCalculation);
            this.panelMain.Controls.Add(this.labelCompareHashSource);
            this.panelMain.Controls.Add(this.textBoxCompareHash);
            this.panelMain.Controls.Add(this.labelCompareHash);
            this.panelMain.Controls.Add(this.pictureBoxCompareResultNone);
            this.panelMain.Controls.Add(this.buttonMainOK);
            this.panelMain.Location = new System.Drawing.Point(4, 99);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(449, 75);
            this.panelMain.TabIndex = 7;
            this.panelMain.DragDrop += new System.Windows.Forms.DragEventHandler(this.panelMain_DragDrop);
            this.panelMain.DragEnter += new System.Windows.Forms.DragEventHandler(this.panelMain_DragEnter);
            this.panelMain.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.panelMain_HelpRequested);
            // 
            // pictureBoxCompareResultNG
            // 
            this.pictureBoxCompareResultNG.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCompareResultNG.Image")));
            this.pictureBoxCompareResultNG.Location = new System.Drawing.Point(3, 0);
            this.pictureBoxCompareResultNG.Name = "pictureBoxCompareResultNG";
            this.pictureBoxCompareResultNG.Size = new System.Drawing.Size(51, 46);
            this.pictureBoxCompareResultNG.TabIndex = 10;
            this.pictureBoxCompareResultNG.TabStop = false;
            this.pictureBoxCompareResultNG.Visible = false;
            // 
            // pictureBoxCompareResultOK
            // 
            this.pictureBoxCompareResultOK.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxCompareResultOK.Image")));
            this.pictureBoxCompareResultOK.Location = new System.Drawing.Point(3, 0);
            this.pictureBoxCompareResultOK.Name = "pictureBoxCompareResultOK";
            this.pictureBoxCompareResultOK.Size = new System.Drawing.Size(51, 46);
            this.pictureBoxCompareResultOK.TabIndex = 9;
            this.pictureBoxCompareResultOK.TabStop = false;
            this.pictureBoxCompareResultOK.Visible = false;
            // 
            // progressBarCalculation
            // 
            this.progressBarCalculation.Location = new System.Drawing.Point(57, 53);
            this.progressBarCalculation.Name = "progressBarCalculation";
            this.progressBarCalculation.Size = new System.Drawing.Size(311, 10);
            this.progressBarCalculation.TabIndex = 8;
            this.progressBarCalculation.Visible = false;
            // 
            // dataGridViewHash
            // 
            this.dataGridViewHash.AllowDrop = true;
            this.dataGridViewHash.AllowUserToAddRows = false;
            this.dataGridViewHash.AllowUserToDeleteRows = false;
            this.dataGridViewHash.AllowUserToResizeColumns = false;
            this.dataGridViewHash.AllowUserToResizeRows = false;
            this.dataGridViewHash.BackgroundColor = System.Drawing.SystemColors.Control;
            this.dataGridViewHash.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.dataGridViewHash.ClipboardCopyMode = System.Windows.Forms.DataGridViewClipboardCopyMode.Disable;
            this.dataGridViewHash.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewHash.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.ColumnType,
            this.ColumnValue});
            this.dataGridViewHash.ContextMenuStrip = this.contextMenuStripTableTitle;
            this.dataGridViewHash.Location = new System.Drawing.Point(4, 4);
            this.dataGridViewHash.MultiSelect = false;
            this.dataGridViewHash.Name = "dataGridViewHash";
            this.dataGridViewHash.ReadOnly = true;
            this.dataGridViewHash.RowHeadersVisible = false;
            this.dataGridViewHash.RowTemplate.Height = 21;
            this.dataGridViewHash.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dataGridViewHash.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewHash.Size = new System.Drawing.Size(451, 89);
            this.dataGridViewHash.TabIndex = 8;
            this.dataGridViewHash.TabStop = false;
            this.dataGridViewHash.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridViewHash_CellMouseMove);
            this.dataGridViewHash.SelectionChanged += new System.EventHandler(this.dataGridViewHash_SelectionChanged);
            this.dataGridViewHash.DragDrop += new System.Windows.Forms.DragEventHandler(this.dataGridViewHash_DragDrop);
            this.dataGridViewHash.DragEnter += new System.Windows.Forms.DragEventHandler(this.dataGridViewHash_DragEnter);
            this.dataGridViewHash.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.dataGridViewHash_HelpRequested);
            this.dataGridViewHash.MouseLeave += new System.EventHandler(this.dataGridViewHash_MouseLeave);
            // 
            // ColumnType
            // 
            this.ColumnType.ContextMenuStrip = this.contextMenuStripTableValue;
            this.ColumnType.Frozen = true;
            this.ColumnType.HeaderText = "種別";
            this.ColumnType.Name = "ColumnType";
            this.ColumnType.ReadOnly = true;
            this.ColumnType.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnType.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnType.Width = 56;
            // 
            // ColumnValue
            // 
            this.ColumnValue.ContextMenuStrip = this.contextMenuStripTableValue;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ColumnValue.DefaultCellStyle = dataGridViewCellStyle1;
            this.ColumnValue.Frozen = true;
            this.ColumnValue.HeaderText = "ハッシュ値";
            this.ColumnValue.Name = "ColumnValue";
            this.ColumnValue.ReadOnly = true;
            this.ColumnValue.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.ColumnValue.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.ColumnValue.Width = 392;
            // 
            // backgroundWorkerHash
            // 
            this.backgroundWorkerHash.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorkerHash_DoWork);
            this.backgroundWorkerHash.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorkerHash_RunWorkerCompleted);
            // 
            // FormMain
            // 
            this.AllowDrop = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(457, 174);
            this.Controls.Add(this.dataGridViewHash);
            this.Controls.Add(this.panelMain);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMain";
            this.Text = "SimpleHash";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormMain_FormClosed);
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.FormMain_HelpRequested);
            this.contextMenuStripTableTitle.ResumeLayout(false);
            this.contextMenuStripTableValue.ResumeLayout(false);
            this.contextMenuStripSetting.ResumeLayout(false);
            this.contextMenuStripSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompareResultNone)).EndInit();
            this.panelMain.ResumeLayout(false);
            this.panelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompareResultNG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxCompareResultOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewHash)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.ContextMenuStrip contextMenuStripTableValue;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCopy;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripTableTitle;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemAllCopy;
        private System.Windows.Forms.ToolTip toolTipCompareHash;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemCalculate;
        private System.Windows.Forms.ContextMenuStrip contextMenuStripSetting;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemVersion;
        private System.Windows.Forms.Button buttonMainOK;
        private System.Windows.Forms.PictureBox pictureBoxCompareResultNone;
        private System.Windows.Forms.Label labelCompareHash;
        private System.Windows.Forms.TextBox textBoxCompareHash;
        private System.Windows.Forms.Label labelCompareHashSource;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.DataGridView dataGridViewHash;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSendTo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnType;
        private System.Windows.Forms.DataGridViewTextBoxColumn ColumnValue;
        private System.Windows.Forms.ProgressBar progressBarCalculation;
        private System.ComponentModel.BackgroundWorker backgroundWorkerHash;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemLower;
        private System.Windows.Forms.PictureBox pictureBoxCompareResultNG;
        private System.Windows.Forms.PictureBox pictureBoxCompareResultOK;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemGetHash;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemMD5;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSHA1;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItemSHA256;
        private System.Windows.Forms.ToolStripTextBox toolStripTextBoxGetHash;
    }
}
