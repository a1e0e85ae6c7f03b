using System;

namespace MailMigrationWizard
{
    partial class MainForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Main;
        private System.Windows.Forms.Panel panel_Top;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel_Top;
        private System.Windows.Forms.Panel panel_MenuBar;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem FileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpToolStripMenuItem;
        private System.Windows.Forms.Panel panel_Views;
        private System.Windows.Forms.ToolStrip toolStrip_ViewBar;
        public System.Windows.Forms.ToolStripButton HomeToolStripBtn;
        private System.Windows.Forms.Panel panel_Bottom;
        public System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        public System.Windows.Forms.Panel panel_Main;
        public System.Windows.Forms.ToolStripButton HelpToolStripBtn;
        private System.Windows.Forms.ToolStripButton ExitToolStripBtn;
        private System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpContentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem AboutUSToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem BuyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem CheckPreReqToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton BuyToolStripBtn;
        internal System.Windows.Forms.Panel panel_Step;
        private System.Windows.Forms.ToolStripMenuItem runMultipleInstancesToolStripMenuItem;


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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.panel1 = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_Main = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Top = new System.Windows.Forms.Panel();
            this.tableLayoutPanel_Top = new System.Windows.Forms.TableLayoutPanel();
            this.panel_MenuBar = new System.Windows.Forms.Panel();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.FileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.AboutUSToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpContentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.BuyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.CheckPreReqToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.runMultipleInstancesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.panel_Views = new System.Windows.Forms.Panel();
            this.toolStrip_ViewBar = new System.Windows.Forms.ToolStrip();
            this.HomeToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.BuyToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.HelpToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.ExitToolStripBtn = new System.Windows.Forms.ToolStripButton();
            this.panel_Bottom = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel_Step = new System.Windows.Forms.Panel();
            this.panel_Main = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.tableLayoutPanel_Main.SuspendLayout();
            this.panel_Top.SuspendLayout();
            this.tableLayoutPanel_Top.SuspendLayout();
            this.panel_MenuBar.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.panel_Views.SuspendLayout();
            this.toolStrip_ViewBar.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.AutoSize = true;
            this.panel1.Controls.Add(this.tableLayoutPanel_Main);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Margin = new System.Windows.Forms.Padding(0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(1191, 712);
            this.panel1.TabIndex = 0;
            // 
            // tableLayoutPanel_Main
            // 
            this.tableLayoutPanel_Main.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel_Main.ColumnCount = 1;
            this.tableLayoutPanel_Main.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Top, 0, 0);
            this.tableLayoutPanel_Main.Controls.Add(this.panel_Bottom, 0, 2);
            this.tableLayoutPanel_Main.Controls.Add(this.tableLayoutPanel1, 0, 1);
            this.tableLayoutPanel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Main.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Main.Name = "tableLayoutPanel_Main";
            this.tableLayoutPanel_Main.RowCount = 3;
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 70F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Main.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel_Main.Size = new System.Drawing.Size(1191, 712);
            this.tableLayoutPanel_Main.TabIndex = 0;
            // 
            // panel_Top
            // 
            this.panel_Top.Controls.Add(this.tableLayoutPanel_Top);
            this.panel_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Top.Location = new System.Drawing.Point(1, 1);
            this.panel_Top.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Top.Name = "panel_Top";
            this.panel_Top.Size = new System.Drawing.Size(1189, 70);
            this.panel_Top.TabIndex = 0;
            // 
            // tableLayoutPanel_Top
            // 
            this.tableLayoutPanel_Top.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.tableLayoutPanel_Top.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.Single;
            this.tableLayoutPanel_Top.ColumnCount = 1;
            this.tableLayoutPanel_Top.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel_Top.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 23F));
            this.tableLayoutPanel_Top.Controls.Add(this.panel_MenuBar, 0, 0);
            this.tableLayoutPanel_Top.Controls.Add(this.panel_Views, 0, 1);
            this.tableLayoutPanel_Top.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel_Top.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel_Top.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel_Top.Name = "tableLayoutPanel_Top";
            this.tableLayoutPanel_Top.RowCount = 2;
            this.tableLayoutPanel_Top.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Top.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel_Top.Size = new System.Drawing.Size(1189, 70);
            this.tableLayoutPanel_Top.TabIndex = 0;
            // 
            // panel_MenuBar
            // 
            this.panel_MenuBar.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.panel_MenuBar.Controls.Add(this.menuStrip1);
            this.panel_MenuBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_MenuBar.Location = new System.Drawing.Point(1, 1);
            this.panel_MenuBar.Margin = new System.Windows.Forms.Padding(0);
            this.panel_MenuBar.Name = "panel_MenuBar";
            this.panel_MenuBar.Size = new System.Drawing.Size(1187, 33);
            this.panel_MenuBar.TabIndex = 0;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileToolStripMenuItem,
            this.HelpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(1187, 24);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // FileToolStripMenuItem
            // 
            this.FileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExitToolStripMenuItem});
            this.FileToolStripMenuItem.Name = "FileToolStripMenuItem";
            this.FileToolStripMenuItem.ShortcutKeyDisplayString = "Alt+F";
            this.FileToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F | System.Windows.Forms.Keys.Alt)));
            this.FileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.FileToolStripMenuItem.Text = "File";
            // 
            // ExitToolStripMenuItem
            // 
            this.ExitToolStripMenuItem.Image = global::MailMigrationWizard.Properties.Resources.m_exit;
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.ShortcutKeyDisplayString = "(Alt+F4)";
            this.ExitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.F4 | System.Windows.Forms.Keys.Alt)));
            this.ExitToolStripMenuItem.Size = new System.Drawing.Size(142, 22);
            this.ExitToolStripMenuItem.Text = "Exit";
            this.ExitToolStripMenuItem.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // HelpToolStripMenuItem
            // 
            this.HelpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.AboutUSToolStripMenuItem,
            this.HelpContentsToolStripMenuItem,
            this.BuyToolStripMenuItem,
            this.CheckPreReqToolStripMenuItem,
            this.runMultipleInstancesToolStripMenuItem});
            this.HelpToolStripMenuItem.Name = "HelpToolStripMenuItem";
            this.HelpToolStripMenuItem.ShortcutKeyDisplayString = "Alt+H";
            this.HelpToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.H | System.Windows.Forms.Keys.Alt)));
            this.HelpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.HelpToolStripMenuItem.Text = "Help";
            this.HelpToolStripMenuItem.Click += new System.EventHandler(this.HelpToolStripMenuItem_Click);
            // 
            // AboutUSToolStripMenuItem
            // 
            this.AboutUSToolStripMenuItem.Image = global::MailMigrationWizard.Properties.Resources.About;
            this.AboutUSToolStripMenuItem.Name = "AboutUSToolStripMenuItem";
            this.AboutUSToolStripMenuItem.ShortcutKeyDisplayString = "(Alt+U)";
            this.AboutUSToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.U | System.Windows.Forms.Keys.Alt)));
            this.AboutUSToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.AboutUSToolStripMenuItem.Text = "About Us";
            this.AboutUSToolStripMenuItem.Click += new System.EventHandler(this.AboutUSToolStripMenuItem_Click);
            // 
            // HelpContentsToolStripMenuItem
            // 
            this.HelpContentsToolStripMenuItem.Image = ((System.Drawing.Image)(resources.GetObject("HelpContentsToolStripMenuItem.Image")));
            this.HelpContentsToolStripMenuItem.Name = "HelpContentsToolStripMenuItem";
            this.HelpContentsToolStripMenuItem.ShortcutKeyDisplayString = "(F1)";
            this.HelpContentsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.HelpContentsToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.HelpContentsToolStripMenuItem.Text = "Help Contents";
            this.HelpContentsToolStripMenuItem.Click += new System.EventHandler(this.HelpContentsToolStripMenuItem_Click);
            // 
            // BuyToolStripMenuItem
            // 
            this.BuyToolStripMenuItem.Image = global::MailMigrationWizard.Properties.Resources.buy;
            this.BuyToolStripMenuItem.Name = "BuyToolStripMenuItem";
            this.BuyToolStripMenuItem.ShortcutKeyDisplayString = "(Alt+B)";
            this.BuyToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.B | System.Windows.Forms.Keys.Alt)));
            this.BuyToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.BuyToolStripMenuItem.Text = "Buy";
            this.BuyToolStripMenuItem.Click += new System.EventHandler(this.BuyToolStripMenuItem_Click);
            // 
            // CheckPreReqToolStripMenuItem
            // 
            this.CheckPreReqToolStripMenuItem.Image = global::MailMigrationWizard.Properties.Resources.alert32;
            this.CheckPreReqToolStripMenuItem.Name = "CheckPreReqToolStripMenuItem";
            this.CheckPreReqToolStripMenuItem.ShortcutKeyDisplayString = "(Alt+C)";
            this.CheckPreReqToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.C | System.Windows.Forms.Keys.Alt)));
            this.CheckPreReqToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.CheckPreReqToolStripMenuItem.Text = "Check Pre-requisite";
            this.CheckPreReqToolStripMenuItem.Click += new System.EventHandler(this.CheckPreReqToolStripMenuItem_Click);
            // 
            // runMultipleInstancesToolStripMenuItem
            // 
            this.runMultipleInstancesToolStripMenuItem.Name = "runMultipleInstancesToolStripMenuItem";
            this.runMultipleInstancesToolStripMenuItem.Size = new System.Drawing.Size(223, 22);
            this.runMultipleInstancesToolStripMenuItem.Text = "Run Multiple Instances";
            this.runMultipleInstancesToolStripMenuItem.ToolTipText = "Run multiple instances of the tool.";
            this.runMultipleInstancesToolStripMenuItem.Visible = false;
            this.runMultipleInstancesToolStripMenuItem.Click += new System.EventHandler(this.runMultipleInstancesToolStripMenuItem_Click);
            // 
            // panel_Views
            // 
            this.panel_Views.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.panel_Views.Controls.Add(this.toolStrip_ViewBar);
            this.panel_Views.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Views.Location = new System.Drawing.Point(4, 38);
            this.panel_Views.Name = "panel_Views";
            this.panel_Views.Size = new System.Drawing.Size(1181, 28);
            this.panel_Views.TabIndex = 1;
            // 
            // toolStrip_ViewBar
            // 
            this.toolStrip_ViewBar.BackColor = System.Drawing.Color.Transparent;
            this.toolStrip_ViewBar.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStrip_ViewBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.HomeToolStripBtn,
            this.BuyToolStripBtn,
            this.HelpToolStripBtn,
            this.ExitToolStripBtn});
            this.toolStrip_ViewBar.Location = new System.Drawing.Point(0, 0);
            this.toolStrip_ViewBar.Name = "toolStrip_ViewBar";
            this.toolStrip_ViewBar.Size = new System.Drawing.Size(1181, 28);
            this.toolStrip_ViewBar.TabIndex = 0;
            this.toolStrip_ViewBar.Text = "toolStrip1";
            // 
            // HomeToolStripBtn
            // 
            this.HomeToolStripBtn.Image = global::MailMigrationWizard.Properties.Resources.m_home;
            this.HomeToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HomeToolStripBtn.Name = "HomeToolStripBtn";
            this.HomeToolStripBtn.Size = new System.Drawing.Size(60, 25);
            this.HomeToolStripBtn.Text = "Home";
            this.HomeToolStripBtn.Click += new System.EventHandler(this.HomeToolStripBtn_Click);
            // 
            // BuyToolStripBtn
            // 
            this.BuyToolStripBtn.Image = global::MailMigrationWizard.Properties.Resources.buy;
            this.BuyToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.BuyToolStripBtn.Name = "BuyToolStripBtn";
            this.BuyToolStripBtn.Size = new System.Drawing.Size(47, 25);
            this.BuyToolStripBtn.Text = "Buy";
            this.BuyToolStripBtn.ToolTipText = "Buy Full Version (Alt+B)";
            this.BuyToolStripBtn.Click += new System.EventHandler(this.BuyToolStripBtn_Click);
            // 
            // HelpToolStripBtn
            // 
            this.HelpToolStripBtn.Image = ((System.Drawing.Image)(resources.GetObject("HelpToolStripBtn.Image")));
            this.HelpToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.HelpToolStripBtn.Name = "HelpToolStripBtn";
            this.HelpToolStripBtn.Size = new System.Drawing.Size(52, 25);
            this.HelpToolStripBtn.Text = "Help";
            this.HelpToolStripBtn.ToolTipText = "Get Help (F1)";
            this.HelpToolStripBtn.Click += new System.EventHandler(this.HelpToolStripBtn_Click);
            // 
            // ExitToolStripBtn
            // 
            this.ExitToolStripBtn.Image = global::MailMigrationWizard.Properties.Resources.m_exit;
            this.ExitToolStripBtn.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.ExitToolStripBtn.Name = "ExitToolStripBtn";
            this.ExitToolStripBtn.Size = new System.Drawing.Size(45, 25);
            this.ExitToolStripBtn.Text = "Exit";
            this.ExitToolStripBtn.ToolTipText = "Exit Window (Alt+F4)";
            this.ExitToolStripBtn.Click += new System.EventHandler(this.ExitToolStripBtn_Click);
            // 
            // panel_Bottom
            // 
            this.panel_Bottom.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel_Bottom.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(219)))), ((int)(((byte)(255)))));
            this.panel_Bottom.Location = new System.Drawing.Point(1, 681);
            this.panel_Bottom.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Bottom.Name = "panel_Bottom";
            this.panel_Bottom.Size = new System.Drawing.Size(1189, 30);
            this.panel_Bottom.TabIndex = 1;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tableLayoutPanel1.CellBorderStyle = System.Windows.Forms.TableLayoutPanelCellBorderStyle.InsetDouble;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 85F));
            this.tableLayoutPanel1.Controls.Add(this.panel_Step, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel_Main, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(1, 72);
            this.tableLayoutPanel1.Margin = new System.Windows.Forms.Padding(0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1189, 608);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // panel_Step
            // 
            this.panel_Step.BackColor = System.Drawing.Color.White;
            this.panel_Step.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("panel_Step.BackgroundImage")));
            this.panel_Step.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.panel_Step.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Step.Location = new System.Drawing.Point(3, 3);
            this.panel_Step.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Step.Name = "panel_Step";
            this.panel_Step.Size = new System.Drawing.Size(177, 602);
            this.panel_Step.TabIndex = 0;
            // 
            // panel_Main
            // 
            this.panel_Main.BackColor = System.Drawing.Color.Transparent;
            this.panel_Main.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panel_Main.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Main.Location = new System.Drawing.Point(183, 3);
            this.panel_Main.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Main.Name = "panel_Main";
            this.panel_Main.Size = new System.Drawing.Size(1003, 602);
            this.panel_Main.TabIndex = 1;
            // 
            // MainForm
            // 
            this.AccessToFileSystem = true;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1191, 712);
            this.Controls.Add(this.panel1);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.menuStrip1;
            this.MaximizeBox = false;
            this.Name = "MainForm";
            this.Outlook = true;
            this.Redemption = true;
            this.Scan_Type_Filter = MailMigrationWizard.ScanTypeFilter.PST;
            this.Text = "Mail Migration Wizard";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.Load += new System.EventHandler(this.MainForm_Load);
            this.panel1.ResumeLayout(false);
            this.tableLayoutPanel_Main.ResumeLayout(false);
            this.panel_Top.ResumeLayout(false);
            this.tableLayoutPanel_Top.ResumeLayout(false);
            this.panel_MenuBar.ResumeLayout(false);
            this.panel_MenuBar.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.panel_Views.ResumeLayout(false);
            this.panel_Views.PerformLayout();
            this.toolStrip_ViewBar.ResumeLayout(false);
            this.toolStrip_ViewBar.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
