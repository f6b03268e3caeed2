namespace DRALAVO
{
    partial class Home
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
            this.versionLabel = new System.Windows.Forms.Label();
            this.statusLabel = new System.Windows.Forms.Label();
            this.notesTitle = new System.Windows.Forms.Label();
            this.patchNotes = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // title
            // 
            this.title.AutoEllipsis = true;
            this.title.Font = new System.Drawing.Font("Nirmala UI", 24F, System.Drawing.FontStyle.Bold);
            this.title.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.title.Location = new System.Drawing.Point(16, 15);
            this.title.Name = "title";
            this.title.Size = new System.Drawing.Size(1013, 60);
            this.title.TabIndex = 0;
            this.title.Text = "DRALAVO";
            // 
            // versionLabel
            // 
            this.versionLabel.AutoEllipsis = true;
            this.versionLabel.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.versionLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.versionLabel.Location = new System.Drawing.Point(16, 80);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(1013, 26);
            this.versionLabel.TabIndex = 1;
            this.versionLabel.Text = "Version";
            // 
            // statusLabel
            // 
            this.statusLabel.AutoEllipsis = true;
            this.statusLabel.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.statusLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.statusLabel.Location = new System.Drawing.Point(16, 110);
            this.statusLabel.Name = "statusLabel";
            this.statusLabel.Size = new System.Drawing.Size(1013, 26);
            this.statusLabel.TabIndex = 2;
            this.statusLabel.Text = "Server status: Unknown";
            // 
            // notesTitle
            // 
            this.notesTitle.AutoEllipsis = true;
            this.notesTitle.Font = new System.Drawing.Font("Nirmala UI", 12F, System.Drawing.FontStyle.Bold);
            this.notesTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.notesTitle.Location = new System.Drawing.Point(16, 160);
            this.notesTitle.Name = "notesTitle";
            this.notesTitle.Size = new System.Drawing.Size(1013, 30);
            this.notesTitle.TabIndex = 3;
            this.notesTitle.Text = "Patch Notes";
            // 
            // patchNotes
            // 
            this.patchNotes.AutoEllipsis = true;
            this.patchNotes.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.patchNotes.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.patchNotes.Location = new System.Drawing.Point(16, 195);
            this.patchNotes.Name = "patchNotes";
            this.patchNotes.Size = new System.Drawing.Size(1013, 330);
            this.patchNotes.TabIndex = 4;
            this.patchNotes.Text = "Loading patch notes...";
            // 
            // Home
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(50)))), ((int)(((byte)(75)))));
            this.ClientSize = new System.Drawing.Size(1045, 546);
            this.Controls.Add(this.patchNotes);
            this.Controls.Add(this.notesTitle);
            this.Controls.Add(this.statusLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.title);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "Home";
            this.Text = "Home";
            this.Load += new System.EventHandler(this.Home_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label title;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.Label notesTitle;
        private System.Windows.Forms.Label patchNotes;
    }
}
