namespace DRALAVO
{
    partial class License
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.title = new System.Windows.Forms.Label();
            this.terms = new System.Windows.Forms.TextBox();
            this.agree = new System.Windows.Forms.Button();
            this.decline = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // title
            // 
            this.title.Font = new System.Drawing.Font("Nirmala UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.title.Location = new System.Drawing.Point(16, 9);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(600, 40);
            this.title.TabIndex = 0;
            this.title.Text = "DRALAVO End User License Agreement";
            // 
            // terms
            // 
            this.terms.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(50)))), ((int)(((byte)(75)))));
            this.terms.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.terms.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.terms.Location = new System.Drawing.Point(16, 56);
            this.terms.Multiline = true;
            this.terms.Name = "terms";
            this.terms.ReadOnly = true;
            this.terms.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.terms.Size = new System.Drawing.Size(600, 260);
            this.terms.TabIndex = 3;
            this.terms.Text = "Terms and conditions\r\n\r\n" +
    "1. DRALAVO is provided as it is, without warranty of any kind. You use it at your own risk.\r\n\r\n" +
    "2. You are responsible for having the right to download, convert and tag the media you use it with.\r\n\r\n" +
    "3. Third-party framework files shipped with DRALAVO keep their own licenses and may be modified only as those licenses allow.\r\n\r\n" +
    "By selecting \'I Agree\' you accept these terms and conditions. If you do not accept them, select \'I Decline\' and do not use DRALAVO.";
            // 
            // agree
            // 
            this.agree.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(30)))), ((int)(((byte)(55)))));
            this.agree.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.agree.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.agree.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.agree.Location = new System.Drawing.Point(16, 328);
            this.agree.Name = "agree";
            this.agree.Size = new System.Drawing.Size(294, 47);
            this.agree.TabIndex = 1;
            this.agree.Text = "I Agree";
            this.agree.UseVisualStyleBackColor = false;
            this.agree.Click += new System.EventHandler(this.agree_Click);
            // 
            // decline
            // 
            this.decline.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(30)))), ((int)(((byte)(55)))));
            this.decline.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.decline.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.decline.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.decline.Location = new System.Drawing.Point(322, 328);
            this.decline.Name = "decline";
            this.decline.Size = new System.Drawing.Size(294, 47);
            this.decline.TabIndex = 2;
            this.decline.Text = "I Decline";
            this.decline.UseVisualStyleBackColor = false;
            this.decline.Click += new System.EventHandler(this.decline_Click);
            // 
            // License
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(30)))), ((int)(((byte)(55)))));
            this.ClientSize = new System.Drawing.Size(632, 390);
            this.Controls.Add(this.decline);
            this.Controls.Add(this.agree);
            this.Controls.Add(this.terms);
            this.Controls.Add(this.title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "License";
            this.Text = "DRALAVO EULA";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label title;
        private System.Windows.Forms.TextBox terms;
        private System.Windows.Forms.Button agree;
        private System.Windows.Forms.Button decline;
    }
}
