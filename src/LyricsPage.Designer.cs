namespace DRALAVO
{
    partial class LyricsPage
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
            this.titleLabel = new System.Windows.Forms.Label();
            this.titleBox = new System.Windows.Forms.TextBox();
            this.artistLabel = new System.Windows.Forms.Label();
            this.artistBox = new System.Windows.Forms.TextBox();
            this.albumLabel = new System.Windows.Forms.Label();
            this.albumBox = new System.Windows.Forms.TextBox();
            this.yearLabel = new System.Windows.Forms.Label();
            this.yearBox = new System.Windows.Forms.TextBox();
            this.fileNameLabel = new System.Windows.Forms.Label();
            this.fileNameBox = new System.Windows.Forms.TextBox();
            this.lyricsLabel = new System.Windows.Forms.Label();
            this.lyricsBox = new System.Windows.Forms.TextBox();
            this.entryLabel = new System.Windows.Forms.Label();
            this.findLyrics = new System.Windows.Forms.Button();
            this.next = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // titleLabel
            // 
            this.titleLabel.AutoEllipsis = true;
            this.titleLabel.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.titleLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.titleLabel.Location = new System.Drawing.Point(16, 20);
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(110, 26);
            this.titleLabel.TabIndex = 0;
            this.titleLabel.Text = "Title";
            // 
            // titleBox
            // 
            this.titleBox.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.titleBox.Location = new System.Drawing.Point(130, 15);
            this.titleBox.Name = "titleBox";
            this.titleBox.Size = new System.Drawing.Size(382, 30);
            this.titleBox.TabIndex = 1;
            // 
            // artistLabel
            // 
            this.artistLabel.AutoEllipsis = true;
            this.artistLabel.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.artistLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.artistLabel.Location = new System.Drawing.Point(16, 75);
            this.artistLabel.Name = "artistLabel";
            this.artistLabel.Size = new System.Drawing.Size(110, 26);
            this.artistLabel.TabIndex = 2;
            this.artistLabel.Text = "Artist";
            // 
            // artistBox
            // 
            this.artistBox.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.artistBox.Location = new System.Drawing.Point(130, 70);
            this.artistBox.Name = "artistBox";
            this.artistBox.Size = new System.Drawing.Size(382, 30);
            this.artistBox.TabIndex = 3;
            // 
            // albumLabel
            // 
            this.albumLabel.AutoEllipsis = true;
            this.albumLabel.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.albumLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.albumLabel.Location = new System.Drawing.Point(16, 130);
            this.albumLabel.Name = "albumLabel";
            this.albumLabel.Size = new System.Drawing.Size(110, 26);
            this.albumLabel.TabIndex = 4;
            this.albumLabel.Text = "Album";
            // 
            // albumBox
            // 
            this.albumBox.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.albumBox.Location = new System.Drawing.Point(130, 125);
            this.albumBox.Name = "albumBox";
            this.albumBox.Size = new System.Drawing.Size(382, 30);
            this.albumBox.TabIndex = 5;
            // 
            // yearLabel
            // 
            this.yearLabel.AutoEllipsis = true;
            this.yearLabel.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.yearLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.yearLabel.Location = new System.Drawing.Point(16, 185);
            this.yearLabel.Name = "yearLabel";
            this.yearLabel.Size = new System.Drawing.Size(110, 26);
            this.yearLabel.TabIndex = 6;
            this.yearLabel.Text = "Year";
            // 
            // yearBox
            // 
            this.yearBox.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.yearBox.Location = new System.Drawing.Point(130, 180);
            this.yearBox.Name = "yearBox";
            this.yearBox.Size = new System.Drawing.Size(382, 30);
            this.yearBox.TabIndex = 7;
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.AutoEllipsis = true;
            this.fileNameLabel.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.fileNameLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.fileNameLabel.Location = new System.Drawing.Point(16, 240);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Size = new System.Drawing.Size(110, 26);
            this.fileNameLabel.TabIndex = 8;
            this.fileNameLabel.Text = "File Name";
            // 
            // fileNameBox
            // 
            this.fileNameBox.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.fileNameBox.Location = new System.Drawing.Point(130, 235);
            this.fileNameBox.Name = "fileNameBox";
            this.fileNameBox.Size = new System.Drawing.Size(382, 30);
            this.fileNameBox.TabIndex = 9;
            // 
            // lyricsLabel
            // 
            this.lyricsLabel.AutoEllipsis = true;
            this.lyricsLabel.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.lyricsLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.lyricsLabel.Location = new System.Drawing.Point(530, 20);
            this.lyricsLabel.Name = "lyricsLabel";
            this.lyricsLabel.Size = new System.Drawing.Size(499, 26);
            this.lyricsLabel.TabIndex = 10;
            this.lyricsLabel.Text = "Lyrics";
            // 
            // lyricsBox
            // 
            this.lyricsBox.Font = new System.Drawing.Font("Nirmala UI", 9.75F);
            this.lyricsBox.Location = new System.Drawing.Point(530, 50);
            this.lyricsBox.Multiline = true;
            this.lyricsBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.lyricsBox.Name = "lyricsBox";
            this.lyricsBox.Size = new System.Drawing.Size(499, 385);
            this.lyricsBox.TabIndex = 11;
            // 
            // entryLabel
            // 
            this.entryLabel.AutoEllipsis = true;
            this.entryLabel.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.entryLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.entryLabel.Location = new System.Drawing.Point(16, 300);
            this.entryLabel.Name = "entryLabel";
            this.entryLabel.Size = new System.Drawing.Size(496, 26);
            this.entryLabel.TabIndex = 12;
            this.entryLabel.Text = "";
            // 
            // findLyrics
            // 
            this.findLyrics.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(30)))), ((int)(((byte)(55)))));
            this.findLyrics.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.findLyrics.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.findLyrics.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.findLyrics.Location = new System.Drawing.Point(16, 340);
            this.findLyrics.Name = "findLyrics";
            this.findLyrics.Size = new System.Drawing.Size(496, 47);
            this.findLyrics.TabIndex = 13;
            this.findLyrics.Text = "Find Lyrics";
            this.findLyrics.UseVisualStyleBackColor = false;
            this.findLyrics.Click += new System.EventHandler(this.findLyrics_Click);
            // 
            // next
            // 
            this.next.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(30)))), ((int)(((byte)(55)))));
            this.next.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.next.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.next.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.next.Location = new System.Drawing.Point(16, 395);
            this.next.Name = "next";
            this.next.Size = new System.Drawing.Size(496, 47);
            this.next.TabIndex = 14;
            this.next.Text = "Save and Continue";
            this.next.UseVisualStyleBackColor = false;
            this.next.Click += new System.EventHandler(this.next_Click);
            // 
            // LyricsPage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(50)))), ((int)(((byte)(75)))));
            this.ClientSize = new System.Drawing.Size(1045, 546);
            this.Controls.Add(this.next);
            this.Controls.Add(this.findLyrics);
            this.Controls.Add(this.entryLabel);
            this.Controls.Add(this.lyricsBox);
            this.Controls.Add(this.lyricsLabel);
            this.Controls.Add(this.fileNameBox);
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.yearBox);
            this.Controls.Add(this.yearLabel);
            this.Controls.Add(this.albumBox);
            this.Controls.Add(this.albumLabel);
            this.Controls.Add(this.artistBox);
            this.Controls.Add(this.artistLabel);
            this.Controls.Add(this.titleBox);
            this.Controls.Add(this.titleLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "LyricsPage";
            this.Text = "LyricsPage";
            this.Load += new System.EventHandler(this.LyricsPage_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label titleLabel;
        private System.Windows.Forms.TextBox titleBox;
        private System.Windows.Forms.Label artistLabel;
        private System.Windows.Forms.TextBox artistBox;
        private System.Windows.Forms.Label albumLabel;
        private System.Windows.Forms.TextBox albumBox;
        private System.Windows.Forms.Label yearLabel;
        private System.Windows.Forms.TextBox yearBox;
        private System.Windows.Forms.Label fileNameLabel;
        private System.Windows.Forms.TextBox fileNameBox;
        private System.Windows.Forms.Label lyricsLabel;
        private System.Windows.Forms.TextBox lyricsBox;
        private System.Windows.Forms.Label entryLabel;
        private System.Windows.Forms.Button findLyrics;
        private System.Windows.Forms.Button next;
    }
}
