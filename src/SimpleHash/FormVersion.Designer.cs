namespace SimpleHash
{
    partial class FormVersion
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
            this.labelAppName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.buttonVersionOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelAppName
            // 
            this.labelAppName.AutoSize = true;
            this.labelAppName.Font = new System.Drawing.Font("メイリオ", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.labelAppName.Location = new System.Drawing.Point(12, 9);
            this.labelAppName.Name = "labelAppName";
            this.labelAppName.Size = new System.Drawing.Size(99, 25);
            this.labelAppName.TabIndex = 0;
            this.labelAppName.Text = "SimpleHash";
            // 
            // labelVersion
            // 
            this.labelVersion.AutoSize = true;
            this.labelVersion.Location = new System.Drawing.Point(14, 40);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.Size = new System.Drawing.Size(75, 18);
            this.labelVersion.TabIndex = 1;
            this.labelVersion.Text = "Version 1.0";
            // 
            // labelCopyright
            // 
            this.labelCopyright.AutoSize = true;
            this.labelCopyright.Location = new System.Drawing.Point(14, 62);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(104, 18);
            this.labelCopyright.TabIndex = 2;
            this.labelCopyright.Text = "Copyright";
            // 
            // buttonVersionOK
            // 
            this.buttonVersionOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonVersionOK.Location = new System.Drawing.Point(197, 88);
            this.buttonVersionOK.Name = "buttonVersionOK";
            this.buttonVersionOK.Size = new System.Drawing.Size(75, 23);
            this.buttonVersionOK.TabIndex = 3;
            this.buttonVersionOK.Text = "OK";
            this.buttonVersionOK.UseVisualStyleBackColor = true;
            // 
            // FormVersion
            // 
            this.AcceptButton = this.buttonVersionOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonVersionOK;
            this.ClientSize = new System.Drawing.Size(284, 123);
            this.Controls.Add(this.buttonVersionOK);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelAppName);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormVersion";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "バージョン情報";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public System.Windows.Forms.Label labelAppName;
        public System.Windows.Forms.Label labelVersion;
        public System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.Button buttonVersionOK;
    }
}
