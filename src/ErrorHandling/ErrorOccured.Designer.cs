namespace FarEastMod.ErrorHandling
{
    partial class ErrorOccured
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorOccured));
            this.Logo = new System.Windows.Forms.PictureBox();
            this.NoSend = new System.Windows.Forms.Button();
            this.DoSend = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.ExtraInfo = new System.Windows.Forms.RichTextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.SendProgress = new System.Windows.Forms.ProgressBar();
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).BeginInit();
            this.SuspendLayout();
            // 
            // Logo
            // 
            this.Logo.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Logo.Dock = System.Windows.Forms.DockStyle.Top;
            this.Logo.Image = global::FarEastMod.Properties.Resources.header_img;
            this.Logo.Location = new System.Drawing.Point(0, 0);
            this.Logo.Name = "Logo";
            this.Logo.Size = new System.Drawing.Size(264, 105);
            this.Logo.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.Logo.TabIndex = 0;
            this.Logo.TabStop = false;
            // 
            // NoSend
            // 
            this.NoSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.NoSend.Location = new System.Drawing.Point(137, 406);
            this.NoSend.Name = "NoSend";
            this.NoSend.Size = new System.Drawing.Size(115, 23);
            this.NoSend.TabIndex = 1;
            this.NoSend.Text = "Do Not Send";
            this.NoSend.UseVisualStyleBackColor = true;
            this.NoSend.Click += new System.EventHandler(this.NoSend_Click);
            // 
            // DoSend
            // 
            this.DoSend.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.DoSend.Location = new System.Drawing.Point(12, 406);
            this.DoSend.Name = "DoSend";
            this.DoSend.Size = new System.Drawing.Size(115, 23);
            this.DoSend.TabIndex = 2;
            this.DoSend.Text = "Send Error";
            this.DoSend.UseVisualStyleBackColor = true;
            this.DoSend.Click += new System.EventHandler(this.DoSend_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Cambria", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.label1.Location = new System.Drawing.Point(8, 108);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(184, 22);
            this.label1.TabIndex = 3;
            this.label1.Text = "We spotted an error";
            // 
            // ExtraInfo
            // 
            this.ExtraInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ExtraInfo.Location = new System.Drawing.Point(12, 274);
            this.ExtraInfo.Name = "ExtraInfo";
            this.ExtraInfo.Size = new System.Drawing.Size(240, 126);
            this.ExtraInfo.TabIndex = 4;
            this.ExtraInfo.Text = "";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 258);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Additional Information:";
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(12, 141);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(240, 104);
            this.label3.TabIndex = 6;
            this.label3.Text = resources.GetString("label3.Text");
            // 
            // SendProgress
            // 
            this.SendProgress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SendProgress.Location = new System.Drawing.Point(12, 406);
            this.SendProgress.Name = "SendProgress";
            this.SendProgress.Size = new System.Drawing.Size(240, 23);
            this.SendProgress.TabIndex = 7;
            // 
            // ErrorOccured
            // 
            this.AcceptButton = this.NoSend;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(264, 441);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.ExtraInfo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.DoSend);
            this.Controls.Add(this.NoSend);
            this.Controls.Add(this.Logo);
            this.Controls.Add(this.SendProgress);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorOccured";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Far East War Error Handler";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.ErrorOccured_HelpButtonClicked);
            ((System.ComponentModel.ISupportInitialize)(this.Logo)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.PictureBox Logo;
        private System.Windows.Forms.Button NoSend;
        private System.Windows.Forms.Button DoSend;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RichTextBox ExtraInfo;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ProgressBar SendProgress;
    }
}
