namespace DRALAVO
{
    partial class MediaConverter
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
            this.list = new System.Windows.Forms.ListBox();
            this.addList = new System.Windows.Forms.Button();
            this.removeList = new System.Windows.Forms.Button();
            this.result = new System.Windows.Forms.Label();
            this.convert = new System.Windows.Forms.Button();
            this.ext = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.addFolder = new System.Windows.Forms.Button();
            this.manualTag = new System.Windows.Forms.Button();
            this.formatHint = new System.Windows.Forms.Button();
            this.smartTag = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // list
            // 
            this.list.Font = new System.Drawing.Font("Microsoft Sans Serif", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.list.FormattingEnabled = true;
            this.list.HorizontalScrollbar = true;
            this.list.ItemHeight = 30;
            this.list.Location = new System.Drawing.Point(16, 15);
            this.list.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.list.Name = "list";
            this.list.Size = new System.Drawing.Size(496, 424);
            this.list.TabIndex = 32;
            // 
            // addList
            // 
            this.addList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(30)))), ((int)(((byte)(55)))));
            this.addList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addList.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.addList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.addList.Location = new System.Drawing.Point(521, 15);
            this.addList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.addList.Name = "addList";
            this.addList.Size = new System.Drawing.Size(497, 55);
            this.addList.TabIndex = 33;
            this.addList.Text = "Add Media File(s) to List";
            this.addList.UseVisualStyleBackColor = false;
            this.addList.Click += new System.EventHandler(this.addList_Click);
            // 
            // removeList
            // 
            this.removeList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(30)))), ((int)(((byte)(55)))));
            this.removeList.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.removeList.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.removeList.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.removeList.Location = new System.Drawing.Point(521, 78);
            this.removeList.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.removeList.Name = "removeList";
            this.removeList.Size = new System.Drawing.Size(497, 55);
            this.removeList.TabIndex = 34;
            this.removeList.Text = "Remove Media File(s) from List";
            this.removeList.UseVisualStyleBackColor = false;
            this.removeList.Click += new System.EventHandler(this.removeList_Click);
            // 
            // result
            // 
            this.result.AutoEllipsis = true;
            this.result.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.result.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.result.Location = new System.Drawing.Point(16, 512);
            this.result.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.result.Name = "result";
            this.result.Size = new System.Drawing.Size(1013, 26);
            this.result.TabIndex = 35;
            this.result.Text = "Add media files above, then choose conversion options and click \'Convert\'. Choose" +
    " a tagging option to tag MP3 files.";
            // 
            // convert
            // 
            this.convert.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(30)))), ((int)(((byte)(55)))));
            this.convert.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.convert.Font = new System.Drawing.Font("Nirmala UI", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.convert.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.convert.Location = new System.Drawing.Point(612, 366);
            this.convert.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.convert.Name = "convert";
            this.convert.Size = new System.Drawing.Size(309, 66);
            this.convert.TabIndex = 36;
            this.convert.Text = "Convert";
            this.convert.UseVisualStyleBackColor = false;
            this.convert.Click += new System.EventHandler(this.convert_Click);
            // 
            // ext
            // 
            this.ext.Font = new System.Drawing.Font("Nirmala UI", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ext.FormattingEnabled = true;
            this.ext.Items.AddRange(new object[] {
            "mp3",
            "wav",
            "mp4",
            "wmv",
            "mov",
            "jpg",
            "png",
            "bmp"});
            this.ext.Location = new System.Drawing.Point(569, 265);
            this.ext.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.ext.Name = "ext";
            this.ext.Size = new System.Drawing.Size(352, 44);
            this.ext.TabIndex = 37;
            this.ext.Text = "mp3";
            // 
            // label1
            // 
            this.label1.AutoEllipsis = true;
            this.label1.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.label1.Location = new System.Drawing.Point(679, 235);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(169, 26);
            this.label1.TabIndex = 38;
            this.label1.Text = "Conversion Format";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // addFolder
            // 
            this.addFolder.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(30)))), ((int)(((byte)(55)))));
            this.addFolder.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.addFolder.Font = new System.Drawing.Font("Nirmala UI", 9.75F, System.Drawing.FontStyle.Bold);
            this.addFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.addFolder.Location = new System.Drawing.Point(521, 140);
            this.addFolder.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.addFolder.Name = "addFolder";
            this.addFolder.Size = new System.Drawing.Size(497, 55);
            this.addFolder.TabIndex = 41;
            this.addFolder.Text = "Add Folder";
            this.addFolder.UseVisualStyleBackColor = false;
            this.addFolder.Click += new System.EventHandler(this.addFolder_Click);
            // 
            // manualTag
            // 
            this.manualTag.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(30)))), ((int)(((byte)(55)))));
            this.manualTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.manualTag.Font = new System.Drawing.Font("Nirmala UI", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.manualTag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.manualTag.Location = new System.Drawing.Point(612, 439);
            this.manualTag.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.manualTag.Name = "manualTag";
            this.manualTag.Size = new System.Drawing.Size(309, 42);
            this.manualTag.TabIndex = 42;
            this.manualTag.Text = "Manual Tag";
            this.manualTag.UseVisualStyleBackColor = false;
            this.manualTag.Click += new System.EventHandler(this.manualTag_Click);
            // 
            // formatHint
            // 
            this.formatHint.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.formatHint.Location = new System.Drawing.Point(928, 265);
            this.formatHint.Name = "formatHint";
            this.formatHint.Size = new System.Drawing.Size(90, 44);
            this.formatHint.TabIndex = 43;
            this.formatHint.Text = "?";
            this.formatHint.UseVisualStyleBackColor = true;
            this.formatHint.Click += new System.EventHandler(this.formatHint_Click);
            // 
            // smartTag
            // 
            this.smartTag.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(25)))), ((int)(((byte)(30)))), ((int)(((byte)(55)))));
            this.smartTag.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.smartTag.Font = new System.Drawing.Font("Nirmala UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.smartTag.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(0)))), ((int)(((byte)(125)))));
            this.smartTag.Location = new System.Drawing.Point(928, 439);
            this.smartTag.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.smartTag.Name = "smartTag";
            this.smartTag.Size = new System.Drawing.Size(90, 42);
            this.smartTag.TabIndex = 44;
            this.smartTag.Text = "Smart Tag";
            this.smartTag.UseVisualStyleBackColor = false;
            this.smartTag.Click += new System.EventHandler(this.smartTag_Click);
            // 
            // MediaConverter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(45)))), ((int)(((byte)(50)))), ((int)(((byte)(75)))));
            this.ClientSize = new System.Drawing.Size(1045, 546);
            this.Controls.Add(this.smartTag);
            this.Controls.Add(this.formatHint);
            this.Controls.Add(this.manualTag);
            this.Controls.Add(this.addFolder);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ext);
            this.Controls.Add(this.convert);
            this.Controls.Add(this.result);
            this.Controls.Add(this.removeList);
            this.Controls.Add(this.addList);
            this.Controls.Add(this.list);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
            this.Name = "MediaConverter";
            this.Text = "MediaConverter";
            this.Load += new System.EventHandler(this.MediaConverter_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ListBox list;
        private System.Windows.Forms.Button addList;
        private System.Windows.Forms.Button removeList;
        private System.Windows.Forms.Label result;
        private System.Windows.Forms.Button convert;
        private System.Windows.Forms.ComboBox ext;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button addFolder;
        private System.Windows.Forms.Button manualTag;
        private System.Windows.Forms.Button formatHint;
        private System.Windows.Forms.Button smartTag;
    }
}
