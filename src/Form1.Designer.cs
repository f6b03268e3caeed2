using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DRALAVO
{
    partial class Form1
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            panel = new Panel();
            title = new Label();
            tab1 = new System.Windows.Forms.Button();
            menuStrip1 = new MenuStrip();
            homeToolStripMenuItem = new ToolStripMenuItem();
            webToolStripMenuItem = new ToolStripMenuItem();
            checkForUpdatesToolStripMenuItem = new ToolStripMenuItem();
            quickUpdateToolStripMenuItem = new ToolStripMenuItem();
            runUpdaterToolStripMenuItem = new ToolStripMenuItem();
            visitWebsiteToolStripMenuItem = new ToolStripMenuItem();
            infoToolStripMenuItem = new ToolStripMenuItem();
            licenseToolStripMenuItem = new ToolStripMenuItem();
            patchNotesToolStripMenuItem = new ToolStripMenuItem();
            aboutToolStripMenuItem = new ToolStripMenuItem();
            helpToolStripMenuItem = new ToolStripMenuItem();
            logToolStripMenuItem = new ToolStripMenuItem();
            tab2 = new System.Windows.Forms.Button();
            pnlNav = new Panel();
            panel.SuspendLayout();
            menuStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // panel
            // 
            panel.BackColor = Color.FromArgb(45, 50, 75);
            panel.Controls.Add(title);
            panel.Dock = DockStyle.Bottom;
            panel.Location = new Point(0, 83);
            panel.Margin = new Padding(4);
            panel.Name = "panel";
            panel.Size = new Size(1045, 546);
            panel.TabIndex = 0;
            panel.ControlAdded += panel_ControlAdded;
            panel.Paint += panel_Paint;
            // 
            // title
            // 
            title.AutoEllipsis = true;
            title.Dock = DockStyle.Fill;
            title.Font = new Font("Nirmala UI", 24F, FontStyle.Bold, GraphicsUnit.Point, 0);
            title.ForeColor = Color.FromArgb(0, 125, 255);
            title.Location = new Point(0, 0);
            title.Margin = new Padding(4, 0, 4, 0);
            title.Name = "title";
            title.Size = new Size(1045, 546);
            title.TabIndex = 18;
            title.Text = "Loading...";
            title.TextAlign = ContentAlignment.MiddleCenter;
            title.Click += title_Click;
            // 
            // tab1
            // 
            tab1.Dock = DockStyle.Left;
            tab1.FlatAppearance.BorderSize = 0;
            tab1.FlatStyle = FlatStyle.Flat;
            tab1.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            tab1.ForeColor = Color.FromArgb(255, 0, 125);
            tab1.Location = new Point(0, 31);
            tab1.Margin = new Padding(4);
            tab1.Name = "tab1";
            tab1.Size = new Size(533, 52);
            tab1.TabIndex = 1;
            tab1.Text = "Video Extractor";
            tab1.UseVisualStyleBackColor = true;
            tab1.Click += button1_Click;
            // 
            // menuStrip1
            // 
            menuStrip1.BackColor = Color.FromArgb(25, 30, 55);
            menuStrip1.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            menuStrip1.ImageScalingSize = new Size(20, 20);
            menuStrip1.Items.AddRange(new ToolStripItem[] { homeToolStripMenuItem, webToolStripMenuItem, infoToolStripMenuItem });
            menuStrip1.Location = new Point(0, 0);
            menuStrip1.Name = "menuStrip1";
            menuStrip1.Padding = new Padding(5, 2, 0, 2);
            menuStrip1.Size = new Size(1045, 31);
            menuStrip1.TabIndex = 2;
            menuStrip1.Text = "menuStrip1";
            menuStrip1.ItemClicked += menuStrip1_ItemClicked;
            // 
            // homeToolStripMenuItem
            // 
            homeToolStripMenuItem.ForeColor = Color.FromArgb(255, 0, 125);
            homeToolStripMenuItem.Name = "homeToolStripMenuItem";
            homeToolStripMenuItem.Size = new Size(72, 27);
            homeToolStripMenuItem.Text = "Home";
            homeToolStripMenuItem.Click += homeToolStripMenuItem_Click;
            // 
            // webToolStripMenuItem
            // 
            webToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { checkForUpdatesToolStripMenuItem, visitWebsiteToolStripMenuItem });
            webToolStripMenuItem.ForeColor = Color.FromArgb(255, 0, 125);
            webToolStripMenuItem.Name = "webToolStripMenuItem";
            webToolStripMenuItem.Padding = new Padding(8, 0, 8, 0);
            webToolStripMenuItem.Size = new Size(67, 27);
            webToolStripMenuItem.Text = "Web";
            webToolStripMenuItem.Click += webToolStripMenuItem_Click;
            // 
            // checkForUpdatesToolStripMenuItem
            // 
            checkForUpdatesToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { quickUpdateToolStripMenuItem, runUpdaterToolStripMenuItem });
            checkForUpdatesToolStripMenuItem.Font = new Font("Nirmala UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            checkForUpdatesToolStripMenuItem.Name = "checkForUpdatesToolStripMenuItem";
            checkForUpdatesToolStripMenuItem.Size = new Size(234, 28);
            checkForUpdatesToolStripMenuItem.Text = "Check for Updates";
            checkForUpdatesToolStripMenuItem.Click += checkForUpdatesToolStripMenuItem_Click;
            // 
            // quickUpdateToolStripMenuItem
            // 
            quickUpdateToolStripMenuItem.Name = "quickUpdateToolStripMenuItem";
            quickUpdateToolStripMenuItem.Size = new Size(198, 28);
            quickUpdateToolStripMenuItem.Text = "Quick Update";
            quickUpdateToolStripMenuItem.Click += quickUpdateToolStripMenuItem_Click;
            // 
            // runUpdaterToolStripMenuItem
            // 
            runUpdaterToolStripMenuItem.Name = "runUpdaterToolStripMenuItem";
            runUpdaterToolStripMenuItem.Size = new Size(198, 28);
            runUpdaterToolStripMenuItem.Text = "Run Updater";
            runUpdaterToolStripMenuItem.Click += runUpdaterToolStripMenuItem_Click;
            // 
            // visitWebsiteToolStripMenuItem
            // 
            visitWebsiteToolStripMenuItem.Font = new Font("Nirmala UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            visitWebsiteToolStripMenuItem.Name = "visitWebsiteToolStripMenuItem";
            visitWebsiteToolStripMenuItem.Size = new Size(234, 28);
            visitWebsiteToolStripMenuItem.Text = "Visit Website";
            visitWebsiteToolStripMenuItem.Click += visitWebsiteToolStripMenuItem_Click;
            // 
            // infoToolStripMenuItem
            // 
            infoToolStripMenuItem.DropDownItems.AddRange(new ToolStripItem[] { licenseToolStripMenuItem, patchNotesToolStripMenuItem, aboutToolStripMenuItem, helpToolStripMenuItem, logToolStripMenuItem });
            infoToolStripMenuItem.ForeColor = Color.FromArgb(255, 0, 125);
            infoToolStripMenuItem.Name = "infoToolStripMenuItem";
            infoToolStripMenuItem.Padding = new Padding(8, 0, 8, 0);
            infoToolStripMenuItem.Size = new Size(62, 27);
            infoToolStripMenuItem.Text = "Info";
            infoToolStripMenuItem.Click += infoToolStripMenuItem_Click;
            // 
            // licenseToolStripMenuItem
            // 
            licenseToolStripMenuItem.Font = new Font("Nirmala UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            licenseToolStripMenuItem.Name = "licenseToolStripMenuItem";
            licenseToolStripMenuItem.Size = new Size(186, 28);
            licenseToolStripMenuItem.Text = "EULA";
            licenseToolStripMenuItem.Click += licenseToolStripMenuItem_Click;
            // 
            // patchNotesToolStripMenuItem
            // 
            patchNotesToolStripMenuItem.Font = new Font("Nirmala UI", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
            patchNotesToolStripMenuItem.Name = "patchNotesToolStripMenuItem";
            patchNotesToolStripMenuItem.Size = new Size(186, 28);
            patchNotesToolStripMenuItem.Text = "Patch Notes";
            patchNotesToolStripMenuItem.Click += patchNotesToolStripMenuItem_Click;
            // 
            // aboutToolStripMenuItem
            // 
            aboutToolStripMenuItem.Font = new Font("Nirmala UI", 9.75F);
            aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            aboutToolStripMenuItem.Size = new Size(186, 28);
            aboutToolStripMenuItem.Text = "About";
            aboutToolStripMenuItem.Click += aboutToolStripMenuItem_Click;
            // 
            // helpToolStripMenuItem
            // 
            helpToolStripMenuItem.Font = new Font("Nirmala UI", 9.75F);
            helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            helpToolStripMenuItem.Size = new Size(186, 28);
            helpToolStripMenuItem.Text = "Help";
            helpToolStripMenuItem.Click += helpToolStripMenuItem_Click;
            // 
            // logToolStripMenuItem
            // 
            logToolStripMenuItem.Font = new Font("Nirmala UI", 10.2F, FontStyle.Regular, GraphicsUnit.Point, 0);
            logToolStripMenuItem.Name = "logToolStripMenuItem";
            logToolStripMenuItem.Size = new Size(186, 28);
            logToolStripMenuItem.Text = "Log";
            logToolStripMenuItem.Click += logToolStripMenuItem_Click;
            // 
            // tab2
            // 
            tab2.Dock = DockStyle.Right;
            tab2.FlatAppearance.BorderSize = 0;
            tab2.FlatStyle = FlatStyle.Flat;
            tab2.Font = new Font("Nirmala UI", 9.75F, FontStyle.Bold);
            tab2.ForeColor = Color.FromArgb(255, 0, 125);
            tab2.Location = new Point(512, 31);
            tab2.Margin = new Padding(4);
            tab2.Name = "tab2";
            tab2.Size = new Size(533, 52);
            tab2.TabIndex = 3;
            tab2.Text = "File Conversion";
            tab2.UseVisualStyleBackColor = true;
            tab2.Click += button2_Click;
            // 
            // pnlNav
            // 
            pnlNav.BackColor = Color.FromArgb(255, 0, 125);
            pnlNav.Location = new Point(7, 26);
            pnlNav.Margin = new Padding(4);
            pnlNav.Name = "pnlNav";
            pnlNav.Size = new Size(76, 4);
            pnlNav.TabIndex = 4;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(8F, 16F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(25, 30, 55);
            ClientSize = new Size(1045, 629);
            Controls.Add(pnlNav);
            Controls.Add(tab2);
            Controls.Add(tab1);
            Controls.Add(panel);
            Controls.Add(menuStrip1);
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MainMenuStrip = menuStrip1;
            Margin = new Padding(4);
            MaximizeBox = false;
            Name = "Form1";
            Text = "DRALAVO 2.14.1";
            Load += Form1_Load;
            Shown += Form1_Shown;
            panel.ResumeLayout(false);
            menuStrip1.ResumeLayout(false);
            menuStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        private Panel panel;
        private Button tab1;
        private MenuStrip menuStrip1;
        private ToolStripMenuItem webToolStripMenuItem;
        private ToolStripMenuItem infoToolStripMenuItem;
        private Button tab2;
        private Panel pnlNav;
        private ToolStripMenuItem checkForUpdatesToolStripMenuItem;
        private ToolStripMenuItem visitWebsiteToolStripMenuItem;
        private ToolStripMenuItem licenseToolStripMenuItem;
        private ToolStripMenuItem homeToolStripMenuItem;
        private ToolStripMenuItem patchNotesToolStripMenuItem;
        private ToolStripMenuItem helpToolStripMenuItem;
        private ToolStripMenuItem aboutToolStripMenuItem;
        private Label title;
        private ToolStripMenuItem runUpdaterToolStripMenuItem;
        private ToolStripMenuItem quickUpdateToolStripMenuItem;
        private ToolStripMenuItem logToolStripMenuItem;
    }
}
