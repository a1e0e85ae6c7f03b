namespace MailMigrationWizard
{
    partial class AdvanceSettings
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AdvanceSettings));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panelMain = new System.Windows.Forms.Panel();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPgOptions = new System.Windows.Forms.TabPage();
            this.lblDockLinks = new System.Windows.Forms.Label();
            this.lblAllDocs = new System.Windows.Forms.Label();
            this.lblRemoveEncryption = new System.Windows.Forms.Label();
            this.lblInetHeader = new System.Windows.Forms.Label();
            this.lblHTMLFormatting = new System.Windows.Forms.Label();
            this.chkBoxDocklink = new System.Windows.Forms.CheckBox();
            this.chkBoxAllDocuments = new System.Windows.Forms.CheckBox();
            this.chkBoxRemoveEncryption = new System.Windows.Forms.CheckBox();
            this.chkBoxInetHeader = new System.Windows.Forms.CheckBox();
            this.chkBoxHTMLFormatting = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPgEmailAddrTrans = new System.Windows.Forms.TabPage();
            this.tabControl2 = new System.Windows.Forms.TabControl();
            this.tabPgSetSMTP = new System.Windows.Forms.TabPage();
            this.tabPgAddCSV = new System.Windows.Forms.TabPage();
            this.btnBrowse = new System.Windows.Forms.Button();
            this.linklblSampleCSV = new System.Windows.Forms.LinkLabel();
            this.label9 = new System.Windows.Forms.Label();
            this.tabPgCustFoldMapp = new System.Windows.Forms.TabPage();
            this.chkBx_ExcludeJunkItem = new System.Windows.Forms.CheckBox();
            this.chkBx_ExcludeDeletedItem = new System.Windows.Forms.CheckBox();
            this.chkBx_ExcludeSentItem = new System.Windows.Forms.CheckBox();
            this.chkBoxMaintainFoldHierarchy = new System.Windows.Forms.CheckBox();
            this.btnSave = new System.Windows.Forms.Button();
            this.cmbBoxFolderList = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.lblSelectFolder = new System.Windows.Forms.Label();
            this.chkBoxFolderMapping = new System.Windows.Forms.CheckBox();
            this.tabPgAttachments = new System.Windows.Forms.TabPage();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.chkbx_MaxMsgSize = new System.Windows.Forms.CheckBox();
            this.txtBox_MaxMsgSize = new System.Windows.Forms.TextBox();
            this.panel2 = new System.Windows.Forms.Panel();
            this.GrpBx_AttachmentFilter = new System.Windows.Forms.GroupBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBox_MaxAttachSize = new System.Windows.Forms.TextBox();
            this.rdb_DetachAttachment = new System.Windows.Forms.RadioButton();
            this.rdb_MaxAttachSize = new System.Windows.Forms.RadioButton();
            this.panel3 = new System.Windows.Forms.Panel();
            this.chkBx_AttachmentFilter = new System.Windows.Forms.CheckBox();
            this.panelFooter = new System.Windows.Forms.Panel();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnApply = new System.Windows.Forms.Button();
            this.cmbBoxSMTPFormat = new System.Windows.Forms.ComboBox();
            this.lblDomainName = new System.Windows.Forms.Label();
            this.lblSMTPFormat = new System.Windows.Forms.Label();
            this.chkBoxSetSMTP = new System.Windows.Forms.CheckBox();
            this.txtBoxCSVFilePath = new CueTextBox();
            this.txtBoxChngFoldName = new CueTextBox();
            this.panel_Header = new MovablePanel();
            this.lbl_Title = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.txtBoxDomainName = new CueTextBox();
            this.tableLayoutPanel1.SuspendLayout();
            this.panelMain.SuspendLayout();
            this.tabControl1.SuspendLayout();
            this.tabPgOptions.SuspendLayout();
            this.tabPgEmailAddrTrans.SuspendLayout();
            this.tabControl2.SuspendLayout();
            this.tabPgAddCSV.SuspendLayout();
            this.tabPgCustFoldMapp.SuspendLayout();
            this.tabPgAttachments.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.GrpBx_AttachmentFilter.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panelFooter.SuspendLayout();
            this.panel_Header.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panelMain, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.panelFooter, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.panel_Header, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 81F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(544, 410);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // panelMain
            // 
            this.panelMain.BackgroundImage = global::MailMigrationWizard.Properties.Resources.back;
            this.panelMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelMain.Controls.Add(this.tabControl1);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(0, 28);
            this.panelMain.Margin = new System.Windows.Forms.Padding(0);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(544, 332);
            this.panelMain.TabIndex = 1;
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPgOptions);
            this.tabControl1.Controls.Add(this.tabPgEmailAddrTrans);
            this.tabControl1.Controls.Add(this.tabPgCustFoldMapp);
            this.tabControl1.Controls.Add(this.tabPgAttachments);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Margin = new System.Windows.Forms.Padding(0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(544, 332);
            this.tabControl1.TabIndex = 0;
            // 
            // tabPgOptions
            // 
            this.tabPgOptions.BackColor = System.Drawing.Color.White;
            this.tabPgOptions.Controls.Add(this.lblDockLinks);
            this.tabPgOptions.Controls.Add(this.lblAllDocs);
            this.tabPgOptions.Controls.Add(this.lblRemoveEncryption);
            this.tabPgOptions.Controls.Add(this.lblInetHeader);
            this.tabPgOptions.Controls.Add(this.lblHTMLFormatting);
            this.tabPgOptions.Controls.Add(this.chkBoxDocklink);
            this.tabPgOptions.Controls.Add(this.chkBoxAllDocuments);
            this.tabPgOptions.Controls.Add(this.chkBoxRemoveEncryption);
            this.tabPgOptions.Controls.Add(this.chkBoxInetHeader);
            this.tabPgOptions.Controls.Add(this.chkBoxHTMLFormatting);
            this.tabPgOptions.Controls.Add(this.label2);
            this.tabPgOptions.Location = new System.Drawing.Point(4, 22);
            this.tabPgOptions.Name = "tabPgOptions";
            this.tabPgOptions.Padding = new System.Windows.Forms.Padding(3);
            this.tabPgOptions.Size = new System.Drawing.Size(536, 306);
            this.tabPgOptions.TabIndex = 0;
            this.tabPgOptions.Text = "Options";
            // 
            // lblDockLinks
            // 
            this.lblDockLinks.AutoSize = true;
            this.lblDockLinks.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDockLinks.Location = new System.Drawing.Point(55, 245);
            this.lblDockLinks.Name = "lblDockLinks";
            this.lblDockLinks.Size = new System.Drawing.Size(179, 13);
            this.lblDockLinks.TabIndex = 10;
            this.lblDockLinks.Text = "Allow to maintain Docklink of mails.";
            // 
            // lblAllDocs
            // 
            this.lblAllDocs.AutoSize = true;
            this.lblAllDocs.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAllDocs.Location = new System.Drawing.Point(55, 202);
            this.lblAllDocs.Name = "lblAllDocs";
            this.lblAllDocs.Size = new System.Drawing.Size(370, 13);
            this.lblAllDocs.TabIndex = 9;
            this.lblAllDocs.Text = "Allow All Document View mail items to be migrated (result into redundancy).";
            // 
            // lblRemoveEncryption
            // 
            this.lblRemoveEncryption.AutoSize = true;
            this.lblRemoveEncryption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRemoveEncryption.Location = new System.Drawing.Point(55, 159);
            this.lblRemoveEncryption.Name = "lblRemoveEncryption";
            this.lblRemoveEncryption.Size = new System.Drawing.Size(183, 13);
            this.lblRemoveEncryption.TabIndex = 8;
            this.lblRemoveEncryption.Text = "Allow to removes encryption of mails.";
            // 
            // lblInetHeader
            // 
            this.lblInetHeader.AutoSize = true;
            this.lblInetHeader.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblInetHeader.Location = new System.Drawing.Point(55, 115);
            this.lblInetHeader.Name = "lblInetHeader";
            this.lblInetHeader.Size = new System.Drawing.Size(229, 13);
            this.lblInetHeader.TabIndex = 7;
            this.lblInetHeader.Text = "Allow to maintian header information of mails.";
            // 
            // lblHTMLFormatting
            // 
            this.lblHTMLFormatting.AutoSize = true;
            this.lblHTMLFormatting.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHTMLFormatting.Location = new System.Drawing.Point(55, 73);
            this.lblHTMLFormatting.Name = "lblHTMLFormatting";
            this.lblHTMLFormatting.Size = new System.Drawing.Size(399, 13);
            this.lblHTMLFormatting.TabIndex = 6;
            this.lblHTMLFormatting.Text = "Allow to maintain HTML formatting of mails (Works for Lotus notes 8.5 and above).";
            // 
            // chkBoxDocklink
            // 
            this.chkBoxDocklink.AutoSize = true;
            this.chkBoxDocklink.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxDocklink.Location = new System.Drawing.Point(37, 225);
            this.chkBoxDocklink.Name = "chkBoxDocklink";
            this.chkBoxDocklink.Size = new System.Drawing.Size(71, 17);
            this.chkBoxDocklink.TabIndex = 5;
            this.chkBoxDocklink.Text = "Docklink";
            this.chkBoxDocklink.UseVisualStyleBackColor = true;
            // 
            // chkBoxAllDocuments
            // 
            this.chkBoxAllDocuments.AutoSize = true;
            this.chkBoxAllDocuments.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxAllDocuments.Location = new System.Drawing.Point(37, 182);
            this.chkBoxAllDocuments.Name = "chkBoxAllDocuments";
            this.chkBoxAllDocuments.Size = new System.Drawing.Size(102, 17);
            this.chkBoxAllDocuments.TabIndex = 4;
            this.chkBoxAllDocuments.Text = "All Documents";
            this.chkBoxAllDocuments.UseVisualStyleBackColor = true;
            // 
            // chkBoxRemoveEncryption
            // 
            this.chkBoxRemoveEncryption.AutoSize = true;
            this.chkBoxRemoveEncryption.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxRemoveEncryption.ForeColor = System.Drawing.Color.Red;
            this.chkBoxRemoveEncryption.Location = new System.Drawing.Point(37, 139);
            this.chkBoxRemoveEncryption.Name = "chkBoxRemoveEncryption";
            this.chkBoxRemoveEncryption.Size = new System.Drawing.Size(127, 17);
            this.chkBoxRemoveEncryption.TabIndex = 3;
            this.chkBoxRemoveEncryption.Text = "Remove Encryption";
            this.chkBoxRemoveEncryption.UseVisualStyleBackColor = true;
            // 
            // chkBoxInetHeader
            // 
            this.chkBoxInetHeader.AutoSize = true;
            this.chkBoxInetHeader.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxInetHeader.Location = new System.Drawing.Point(37, 95);
            this.chkBoxInetHeader.Name = "chkBoxInetHeader";
            this.chkBoxInetHeader.Size = new System.Drawing.Size(107, 17);
            this.chkBoxInetHeader.TabIndex = 2;
            this.chkBoxInetHeader.Text = "Internet Header";
            this.chkBoxInetHeader.UseVisualStyleBackColor = true;
            // 
            // chkBoxHTMLFormatting
            // 
            this.chkBoxHTMLFormatting.AutoSize = true;
            this.chkBoxHTMLFormatting.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBoxHTMLFormatting.Location = new System.Drawing.Point(37, 54);
            this.chkBoxHTMLFormatting.Name = "chkBoxHTMLFormatting";
            this.chkBoxHTMLFormatting.Size = new System.Drawing.Size(118, 17);
            this.chkBoxHTMLFormatting.TabIndex = 1;
            this.chkBoxHTMLFormatting.Text = "HTML Formatting\r\n";
            this.chkBoxHTMLFormatting.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(34, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(327, 13);
            this.label2.TabIndex = 0;
            this.label2.Text = "These options may slow the overflow migration performance.";
            // 
            // tabPgEmailAddrTrans
            // 
            this.tabPgEmailAddrTrans.Controls.Add(this.tabControl2);
            this.tabPgEmailAddrTrans.Location = new System.Drawing.Point(4, 22);
            this.tabPgEmailAddrTrans.Name = "tabPgEmailAddrTrans";
            this.tabPgEmailAddrTrans.Padding = new System.Windows.Forms.Padding(3);
            this.tabPgEmailAddrTrans.Size = new System.Drawing.Size(536, 306);
            this.tabPgEmailAddrTrans.TabIndex = 1;
            this.tabPgEmailAddrTrans.Text = "Email Address Translation";
            this.tabPgEmailAddrTrans.UseVisualStyleBackColor = true;
            // 
            // tabControl2
            // 
            this.tabControl2.Controls.Add(this.tabPgSetSMTP);
            this.tabControl2.Controls.Add(this.tabPgAddCSV);
            this.tabControl2.Location = new System.Drawing.Point(8, 30);
            this.tabControl2.Name = "tabControl2";
            this.tabControl2.SelectedIndex = 0;
            this.tabControl2.Size = new System.Drawing.Size(520, 138);
            this.tabControl2.TabIndex = 0;
            // 
            // tabPgSetSMTP
            // 
            this.tabPgSetSMTP.Controls.Add(this.txtBoxDomainName);
            this.tabPgSetSMTP.Controls.Add(this.cmbBoxSMTPFormat);
            this.tabPgSetSMTP.Controls.Add(this.lblDomainName);
            this.tabPgSetSMTP.Controls.Add(this.lblSMTPFormat);
            this.tabPgSetSMTP.Controls.Add(this.chkBoxSetSMTP);
            this.tabPgSetSMTP.Location = new System.Drawing.Point(4, 22);
            this.tabPgSetSMTP.Name = "tabPgSetSMTP";
            this.tabPgSetSMTP.Padding = new System.Windows.Forms.Padding(3);
            this.tabPgSetSMTP.Size = new System.Drawing.Size(512, 112);
            this.tabPgSetSMTP.TabIndex = 0;
            this.tabPgSetSMTP.Text = "Set SMTP Manually";
            this.tabPgSetSMTP.UseVisualStyleBackColor = true;
            // 
            // tabPgAddCSV
            // 
            this.tabPgAddCSV.Controls.Add(this.btnBrowse);
            this.tabPgAddCSV.Controls.Add(this.linklblSampleCSV);
            this.tabPgAddCSV.Controls.Add(this.label9);
            this.tabPgAddCSV.Controls.Add(this.txtBoxCSVFilePath);
            this.tabPgAddCSV.Location = new System.Drawing.Point(4, 22);
            this.tabPgAddCSV.Name = "tabPgAddCSV";
            this.tabPgAddCSV.Padding = new System.Windows.Forms.Padding(3);
            this.tabPgAddCSV.Size = new System.Drawing.Size(512, 112);
            this.tabPgAddCSV.TabIndex = 1;
            this.tabPgAddCSV.Text = "Add .CSV File";
            this.tabPgAddCSV.UseVisualStyleBackColor = true;
            // 
            // btnBrowse
            // 
            this.btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnBrowse.BackColor = System.Drawing.Color.White;
            this.btnBrowse.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBrowse.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnBrowse.Location = new System.Drawing.Point(366, 66);
            this.btnBrowse.Name = "btnBrowse";
            this.btnBrowse.Size = new System.Drawing.Size(93, 28);
            this.btnBrowse.TabIndex = 25;
            this.btnBrowse.Text = "Browse . . .";
            this.btnBrowse.UseVisualStyleBackColor = false;
            this.btnBrowse.Click += new System.EventHandler(this.btnBrowse_Click);
            // 
            // linklblSampleCSV
            // 
            this.linklblSampleCSV.AutoSize = true;
            this.linklblSampleCSV.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.linklblSampleCSV.Location = new System.Drawing.Point(150, 48);
            this.linklblSampleCSV.Name = "linklblSampleCSV";
            this.linklblSampleCSV.Size = new System.Drawing.Size(57, 13);
            this.linklblSampleCSV.TabIndex = 3;
            this.linklblSampleCSV.TabStop = true;
            this.linklblSampleCSV.Text = "Sample.csv";
            this.linklblSampleCSV.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linklblSampleCSV_LinkClicked);
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(25, 48);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(125, 13);
            this.label9.TabIndex = 2;
            this.label9.Text = "File format should be like";
            // 
            // tabPgCustFoldMapp
            // 
            this.tabPgCustFoldMapp.Controls.Add(this.chkBx_ExcludeJunkItem);
            this.tabPgCustFoldMapp.Controls.Add(this.chkBx_ExcludeDeletedItem);
            this.tabPgCustFoldMapp.Controls.Add(this.chkBx_ExcludeSentItem);
            this.tabPgCustFoldMapp.Controls.Add(this.chkBoxMaintainFoldHierarchy);
            this.tabPgCustFoldMapp.Controls.Add(this.btnSave);
            this.tabPgCustFoldMapp.Controls.Add(this.cmbBoxFolderList);
            this.tabPgCustFoldMapp.Controls.Add(this.label10);
            this.tabPgCustFoldMapp.Controls.Add(this.lblSelectFolder);
            this.tabPgCustFoldMapp.Controls.Add(this.chkBoxFolderMapping);
            this.tabPgCustFoldMapp.Controls.Add(this.txtBoxChngFoldName);
            this.tabPgCustFoldMapp.Location = new System.Drawing.Point(4, 22);
            this.tabPgCustFoldMapp.Name = "tabPgCustFoldMapp";
            this.tabPgCustFoldMapp.Size = new System.Drawing.Size(536, 306);
            this.tabPgCustFoldMapp.TabIndex = 2;
            this.tabPgCustFoldMapp.Text = "Folders";
            this.tabPgCustFoldMapp.UseVisualStyleBackColor = true;
            // 
            // chkBx_ExcludeJunkItem
            // 
            this.chkBx_ExcludeJunkItem.AutoSize = true;
            this.chkBx_ExcludeJunkItem.Location = new System.Drawing.Point(295, 229);
            this.chkBx_ExcludeJunkItem.Name = "chkBx_ExcludeJunkItem";
            this.chkBx_ExcludeJunkItem.Size = new System.Drawing.Size(126, 17);
            this.chkBx_ExcludeJunkItem.TabIndex = 29;
            this.chkBx_ExcludeJunkItem.Text = "Exclude Junk E-mail";
            this.chkBx_ExcludeJunkItem.UseVisualStyleBackColor = true;
            // 
            // chkBx_ExcludeDeletedItem
            // 
            this.chkBx_ExcludeDeletedItem.AutoSize = true;
            this.chkBx_ExcludeDeletedItem.Location = new System.Drawing.Point(28, 229);
            this.chkBx_ExcludeDeletedItem.Name = "chkBx_ExcludeDeletedItem";
            this.chkBx_ExcludeDeletedItem.Size = new System.Drawing.Size(138, 17);
            this.chkBx_ExcludeDeletedItem.TabIndex = 28;
            this.chkBx_ExcludeDeletedItem.Text = "Exclude Deleted Items";
            this.chkBx_ExcludeDeletedItem.UseVisualStyleBackColor = true;
            this.chkBx_ExcludeDeletedItem.CheckedChanged += new System.EventHandler(this.chkBx_ExcludeDeletedItem_CheckedChanged);
            // 
            // chkBx_ExcludeSentItem
            // 
            this.chkBx_ExcludeSentItem.AutoSize = true;
            this.chkBx_ExcludeSentItem.Location = new System.Drawing.Point(295, 196);
            this.chkBx_ExcludeSentItem.Name = "chkBx_ExcludeSentItem";
            this.chkBx_ExcludeSentItem.Size = new System.Drawing.Size(121, 17);
            this.chkBx_ExcludeSentItem.TabIndex = 27;
            this.chkBx_ExcludeSentItem.Text = "Exclude Sent Items";
            this.chkBx_ExcludeSentItem.UseVisualStyleBackColor = true;
            // 
            // chkBoxMaintainFoldHierarchy
            // 
            this.chkBoxMaintainFoldHierarchy.AutoSize = true;
            this.chkBoxMaintainFoldHierarchy.Location = new System.Drawing.Point(28, 196);
            this.chkBoxMaintainFoldHierarchy.Name = "chkBoxMaintainFoldHierarchy";
            this.chkBoxMaintainFoldHierarchy.Size = new System.Drawing.Size(159, 17);
            this.chkBoxMaintainFoldHierarchy.TabIndex = 26;
            this.chkBoxMaintainFoldHierarchy.Text = "Maintain Folder Hierarchy";
            this.chkBoxMaintainFoldHierarchy.UseVisualStyleBackColor = true;
            this.chkBoxMaintainFoldHierarchy.CheckedChanged += new System.EventHandler(this.chkBoxMaintainFoldHierarchy_CheckedChanged);
            // 
            // btnSave
            // 
            this.btnSave.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSave.BackColor = System.Drawing.Color.White;
            this.btnSave.Enabled = false;
            this.btnSave.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSave.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnSave.Location = new System.Drawing.Point(403, 130);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(93, 28);
            this.btnSave.TabIndex = 25;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // cmbBoxFolderList
            // 
            this.cmbBoxFolderList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxFolderList.Enabled = false;
            this.cmbBoxFolderList.FormattingEnabled = true;
            this.cmbBoxFolderList.Items.AddRange(new object[] {
            "Inbox",
            "Drafts",
            "Sent Items",
            "Deleted Items",
            "Junk E-mail",
            "Outbox"});
            this.cmbBoxFolderList.Location = new System.Drawing.Point(199, 51);
            this.cmbBoxFolderList.Name = "cmbBoxFolderList";
            this.cmbBoxFolderList.Size = new System.Drawing.Size(297, 21);
            this.cmbBoxFolderList.TabIndex = 3;
            this.cmbBoxFolderList.SelectedIndexChanged += new System.EventHandler(this.cmbBoxFolderList_SelectedIndexChanged);
            this.cmbBoxFolderList.SelectedValueChanged += new System.EventHandler(this.cmbBoxFolderList_SelectedValueChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(52, 92);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(128, 13);
            this.label10.TabIndex = 2;
            this.label10.Text = "Changed Folder Name :";
            // 
            // lblSelectFolder
            // 
            this.lblSelectFolder.AutoSize = true;
            this.lblSelectFolder.Location = new System.Drawing.Point(101, 54);
            this.lblSelectFolder.Name = "lblSelectFolder";
            this.lblSelectFolder.Size = new System.Drawing.Size(79, 13);
            this.lblSelectFolder.TabIndex = 1;
            this.lblSelectFolder.Text = "Select Folder :";
            // 
            // chkBoxFolderMapping
            // 
            this.chkBoxFolderMapping.AutoSize = true;
            this.chkBoxFolderMapping.Location = new System.Drawing.Point(28, 13);
            this.chkBoxFolderMapping.Name = "chkBoxFolderMapping";
            this.chkBoxFolderMapping.Size = new System.Drawing.Size(102, 17);
            this.chkBoxFolderMapping.TabIndex = 0;
            this.chkBoxFolderMapping.Text = "Map Folder(s) :";
            this.chkBoxFolderMapping.UseVisualStyleBackColor = true;
            this.chkBoxFolderMapping.CheckedChanged += new System.EventHandler(this.chkBoxFolderMapping_CheckedChanged);
            // 
            // tabPgAttachments
            // 
            this.tabPgAttachments.Controls.Add(this.tableLayoutPanel2);
            this.tabPgAttachments.Location = new System.Drawing.Point(4, 22);
            this.tabPgAttachments.Name = "tabPgAttachments";
            this.tabPgAttachments.Size = new System.Drawing.Size(536, 306);
            this.tabPgAttachments.TabIndex = 3;
            this.tabPgAttachments.Text = "Attachments";
            this.tabPgAttachments.UseVisualStyleBackColor = true;
            // 
            // tableLayoutPanel2
            // 
            this.tableLayoutPanel2.ColumnCount = 1;
            this.tableLayoutPanel2.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.panel2, 0, 3);
            this.tableLayoutPanel2.Controls.Add(this.panel3, 0, 2);
            this.tableLayoutPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 5;
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 46.77419F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 53.22581F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 110F));
            this.tableLayoutPanel2.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 56F));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(536, 306);
            this.tableLayoutPanel2.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.chkbx_MaxMsgSize);
            this.panel1.Controls.Add(this.txtBox_MaxMsgSize);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(3, 51);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(530, 49);
            this.panel1.TabIndex = 0;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.ForeColor = System.Drawing.Color.Blue;
            this.label5.Location = new System.Drawing.Point(174, 29);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(146, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "Max message size is 25 MB.";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(298, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(24, 13);
            this.label3.TabIndex = 8;
            this.label3.Text = "MB";
            // 
            // chkbx_MaxMsgSize
            // 
            this.chkbx_MaxMsgSize.AutoSize = true;
            this.chkbx_MaxMsgSize.Location = new System.Drawing.Point(31, 6);
            this.chkbx_MaxMsgSize.Margin = new System.Windows.Forms.Padding(3, 3, 5, 3);
            this.chkbx_MaxMsgSize.Name = "chkbx_MaxMsgSize";
            this.chkbx_MaxMsgSize.Size = new System.Drawing.Size(118, 17);
            this.chkbx_MaxMsgSize.TabIndex = 0;
            this.chkbx_MaxMsgSize.Text = "Max Message Size";
            this.chkbx_MaxMsgSize.UseVisualStyleBackColor = true;
            this.chkbx_MaxMsgSize.CheckedChanged += new System.EventHandler(this.chkbx_MaxMsgSize_CheckedChanged);
            // 
            // txtBox_MaxMsgSize
            // 
            this.txtBox_MaxMsgSize.Enabled = false;
            this.txtBox_MaxMsgSize.Location = new System.Drawing.Point(177, 4);
            this.txtBox_MaxMsgSize.Name = "txtBox_MaxMsgSize";
            this.txtBox_MaxMsgSize.Size = new System.Drawing.Size(117, 22);
            this.txtBox_MaxMsgSize.TabIndex = 0;
            this.txtBox_MaxMsgSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBox_MaxMsgSize_KeyPress);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.GrpBx_AttachmentFilter);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point(3, 142);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(530, 104);
            this.panel2.TabIndex = 1;
            // 
            // GrpBx_AttachmentFilter
            // 
            this.GrpBx_AttachmentFilter.Controls.Add(this.label4);
            this.GrpBx_AttachmentFilter.Controls.Add(this.label1);
            this.GrpBx_AttachmentFilter.Controls.Add(this.txtBox_MaxAttachSize);
            this.GrpBx_AttachmentFilter.Controls.Add(this.rdb_DetachAttachment);
            this.GrpBx_AttachmentFilter.Controls.Add(this.rdb_MaxAttachSize);
            this.GrpBx_AttachmentFilter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GrpBx_AttachmentFilter.Enabled = false;
            this.GrpBx_AttachmentFilter.Location = new System.Drawing.Point(0, 0);
            this.GrpBx_AttachmentFilter.Name = "GrpBx_AttachmentFilter";
            this.GrpBx_AttachmentFilter.Size = new System.Drawing.Size(530, 104);
            this.GrpBx_AttachmentFilter.TabIndex = 0;
            this.GrpBx_AttachmentFilter.TabStop = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.ForeColor = System.Drawing.Color.Blue;
            this.label4.Location = new System.Drawing.Point(289, 46);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(154, 13);
            this.label4.TabIndex = 8;
            this.label4.Text = "Max attchment size is 25 MB.";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(413, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 13);
            this.label1.TabIndex = 7;
            this.label1.Text = "MB";
            // 
            // txtBox_MaxAttachSize
            // 
            this.txtBox_MaxAttachSize.Enabled = false;
            this.txtBox_MaxAttachSize.Location = new System.Drawing.Point(292, 21);
            this.txtBox_MaxAttachSize.Name = "txtBox_MaxAttachSize";
            this.txtBox_MaxAttachSize.Size = new System.Drawing.Size(117, 22);
            this.txtBox_MaxAttachSize.TabIndex = 6;
            this.txtBox_MaxAttachSize.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBox_MaxAttachSize_KeyPress);
            // 
            // rdb_DetachAttachment
            // 
            this.rdb_DetachAttachment.AutoSize = true;
            this.rdb_DetachAttachment.Location = new System.Drawing.Point(132, 57);
            this.rdb_DetachAttachment.Name = "rdb_DetachAttachment";
            this.rdb_DetachAttachment.Size = new System.Drawing.Size(123, 17);
            this.rdb_DetachAttachment.TabIndex = 1;
            this.rdb_DetachAttachment.Text = "Detach Attachment";
            this.rdb_DetachAttachment.UseVisualStyleBackColor = true;
            this.rdb_DetachAttachment.CheckedChanged += new System.EventHandler(this.rdb_DetachAttachment_CheckedChanged);
            // 
            // rdb_MaxAttachSize
            // 
            this.rdb_MaxAttachSize.AutoSize = true;
            this.rdb_MaxAttachSize.Location = new System.Drawing.Point(132, 22);
            this.rdb_MaxAttachSize.Name = "rdb_MaxAttachSize";
            this.rdb_MaxAttachSize.Size = new System.Drawing.Size(130, 17);
            this.rdb_MaxAttachSize.TabIndex = 0;
            this.rdb_MaxAttachSize.Text = "Max Attachment size";
            this.rdb_MaxAttachSize.UseVisualStyleBackColor = true;
            this.rdb_MaxAttachSize.CheckedChanged += new System.EventHandler(this.rdb_MaxAttachSize_CheckedChanged);
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.chkBx_AttachmentFilter);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel3.Location = new System.Drawing.Point(3, 106);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(530, 30);
            this.panel3.TabIndex = 2;
            // 
            // chkBx_AttachmentFilter
            // 
            this.chkBx_AttachmentFilter.AutoSize = true;
            this.chkBx_AttachmentFilter.Location = new System.Drawing.Point(31, 6);
            this.chkBx_AttachmentFilter.Name = "chkBx_AttachmentFilter";
            this.chkBx_AttachmentFilter.Size = new System.Drawing.Size(114, 17);
            this.chkBx_AttachmentFilter.TabIndex = 2;
            this.chkBx_AttachmentFilter.Text = "Attachment Filter";
            this.chkBx_AttachmentFilter.UseVisualStyleBackColor = true;
            this.chkBx_AttachmentFilter.CheckedChanged += new System.EventHandler(this.chkBx_AttachmentFilter_CheckedChanged);
            // 
            // panelFooter
            // 
            this.panelFooter.BackgroundImage = global::MailMigrationWizard.Properties.Resources.back3;
            this.panelFooter.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.panelFooter.Controls.Add(this.btnReset);
            this.panelFooter.Controls.Add(this.btnApply);
            this.panelFooter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelFooter.Location = new System.Drawing.Point(0, 360);
            this.panelFooter.Margin = new System.Windows.Forms.Padding(0);
            this.panelFooter.Name = "panelFooter";
            this.panelFooter.Size = new System.Drawing.Size(544, 50);
            this.panelFooter.TabIndex = 2;
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.BackColor = System.Drawing.Color.White;
            this.btnReset.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReset.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnReset.Location = new System.Drawing.Point(410, 10);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(93, 28);
            this.btnReset.TabIndex = 25;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = false;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnApply
            // 
            this.btnApply.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnApply.BackColor = System.Drawing.Color.White;
            this.btnApply.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnApply.ForeColor = System.Drawing.Color.MidnightBlue;
            this.btnApply.Location = new System.Drawing.Point(299, 10);
            this.btnApply.Name = "btnApply";
            this.btnApply.Size = new System.Drawing.Size(93, 28);
            this.btnApply.TabIndex = 24;
            this.btnApply.Text = "Apply";
            this.btnApply.UseVisualStyleBackColor = false;
            this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
            // 
            // cmbBoxSMTPFormat
            // 
            this.cmbBoxSMTPFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBoxSMTPFormat.Enabled = false;
            this.cmbBoxSMTPFormat.FormattingEnabled = true;
            this.cmbBoxSMTPFormat.Items.AddRange(new object[] {
            "firstname@domainname",
            "lastname@domainname",
            "firstname.lastname@domainname",
            "lastname.firstname@domainname",
            "firstnamelastname@domainname",
            "FI.lastname@domainname",
            "lastname.FI@domainname",
            "firstname.LI@domainname",
            "firstnameLI@domainname",
            "LI.firstname@domainname",
            "FIlastname@domainname"});
            this.cmbBoxSMTPFormat.Location = new System.Drawing.Point(199, 43);
            this.cmbBoxSMTPFormat.Name = "cmbBoxSMTPFormat";
            this.cmbBoxSMTPFormat.Size = new System.Drawing.Size(279, 21);
            this.cmbBoxSMTPFormat.TabIndex = 3;
            // 
            // lblDomainName
            // 
            this.lblDomainName.AutoSize = true;
            this.lblDomainName.Location = new System.Drawing.Point(54, 78);
            this.lblDomainName.Name = "lblDomainName";
            this.lblDomainName.Size = new System.Drawing.Size(85, 13);
            this.lblDomainName.TabIndex = 2;
            this.lblDomainName.Text = "Domain Name :";
            // 
            // lblSMTPFormat
            // 
            this.lblSMTPFormat.AutoSize = true;
            this.lblSMTPFormat.Location = new System.Drawing.Point(60, 46);
            this.lblSMTPFormat.Name = "lblSMTPFormat";
            this.lblSMTPFormat.Size = new System.Drawing.Size(79, 13);
            this.lblSMTPFormat.TabIndex = 1;
            this.lblSMTPFormat.Text = "SMTP Format :";
            // 
            // chkBoxSetSMTP
            // 
            this.chkBoxSetSMTP.AutoSize = true;
            this.chkBoxSetSMTP.Location = new System.Drawing.Point(28, 23);
            this.chkBoxSetSMTP.Name = "chkBoxSetSMTP";
            this.chkBoxSetSMTP.Size = new System.Drawing.Size(81, 17);
            this.chkBoxSetSMTP.TabIndex = 0;
            this.chkBoxSetSMTP.Text = "Set SMTP : ";
            this.chkBoxSetSMTP.UseVisualStyleBackColor = true;
            this.chkBoxSetSMTP.CheckedChanged += new System.EventHandler(this.chkBoxSetSMTP_CheckedChanged);
            // 
            // txtBoxCSVFilePath
            // 
            this.txtBoxCSVFilePath.Cue = "Select .csv File";
            this.txtBoxCSVFilePath.Location = new System.Drawing.Point(28, 23);
            this.txtBoxCSVFilePath.Name = "txtBoxCSVFilePath";
            this.txtBoxCSVFilePath.Size = new System.Drawing.Size(431, 22);
            this.txtBoxCSVFilePath.TabIndex = 1;
            // 
            // txtBoxChngFoldName
            // 
            this.txtBoxChngFoldName.Cue = "Enter Folder Name";
            this.txtBoxChngFoldName.Enabled = false;
            this.txtBoxChngFoldName.Location = new System.Drawing.Point(199, 89);
            this.txtBoxChngFoldName.Name = "txtBoxChngFoldName";
            this.txtBoxChngFoldName.Size = new System.Drawing.Size(297, 22);
            this.txtBoxChngFoldName.TabIndex = 4;
            // 
            // panel_Header
            // 
            this.panel_Header.BackgroundImage = global::MailMigrationWizard.Properties.Resources.sectionheader;
            this.panel_Header.Controls.Add(this.lbl_Title);
            this.panel_Header.Controls.Add(this.pictureBox1);
            this.panel_Header.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel_Header.DoubleBuffer = false;
            this.panel_Header.IsCurledEdge = false;
            this.panel_Header.Location = new System.Drawing.Point(0, 0);
            this.panel_Header.Margin = new System.Windows.Forms.Padding(0);
            this.panel_Header.Movable = true;
            this.panel_Header.Name = "panel_Header";
            this.panel_Header.PanelBorderColor = MovablePanel.MyEnum.Default;
            this.panel_Header.Size = new System.Drawing.Size(544, 28);
            this.panel_Header.TabIndex = 3;
            // 
            // lbl_Title
            // 
            this.lbl_Title.AutoSize = true;
            this.lbl_Title.BackColor = System.Drawing.Color.Transparent;
            this.lbl_Title.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Title.ForeColor = System.Drawing.Color.White;
            this.lbl_Title.Location = new System.Drawing.Point(35, 7);
            this.lbl_Title.Name = "lbl_Title";
            this.lbl_Title.Size = new System.Drawing.Size(97, 13);
            this.lbl_Title.TabIndex = 1;
            this.lbl_Title.Text = "Advance Settings";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(10, 7);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(20, 15);
            this.pictureBox1.TabIndex = 2;
            this.pictureBox1.TabStop = false;
            // 
            // txtBoxDomainName
            // 
            this.txtBoxDomainName.Cue = "Enter Domain Name";
            this.txtBoxDomainName.Enabled = false;
            this.txtBoxDomainName.Location = new System.Drawing.Point(199, 75);
            this.txtBoxDomainName.Name = "txtBoxDomainName";
            this.txtBoxDomainName.Size = new System.Drawing.Size(279, 20);
            this.txtBoxDomainName.TabIndex = 4;
            // 
            // AdvanceSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(544, 410);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AdvanceSettings";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Advance Settings";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.panelMain.ResumeLayout(false);
            this.tabControl1.ResumeLayout(false);
            this.tabPgOptions.ResumeLayout(false);
            this.tabPgOptions.PerformLayout();
            this.tabPgEmailAddrTrans.ResumeLayout(false);
            this.tabControl2.ResumeLayout(false);
            this.tabPgAddCSV.ResumeLayout(false);
            this.tabPgAddCSV.PerformLayout();
            this.tabPgCustFoldMapp.ResumeLayout(false);
            this.tabPgCustFoldMapp.PerformLayout();
            this.tabPgAttachments.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.GrpBx_AttachmentFilter.ResumeLayout(false);
            this.GrpBx_AttachmentFilter.PerformLayout();
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panelFooter.ResumeLayout(false);
            this.panel_Header.ResumeLayout(false);
            this.panel_Header.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panelMain;
        private System.Windows.Forms.Panel panelFooter;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnApply;
        private System.Windows.Forms.Label lbl_Title;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPgOptions;
        private System.Windows.Forms.TabPage tabPgEmailAddrTrans;
        private System.Windows.Forms.TabPage tabPgCustFoldMapp;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TabControl tabControl2;
        private System.Windows.Forms.TabPage tabPgSetSMTP;
        private System.Windows.Forms.TabPage tabPgAddCSV;
        private System.Windows.Forms.Label lblDomainName;
        private System.Windows.Forms.Label lblSMTPFormat;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button btnBrowse;
        private System.Windows.Forms.LinkLabel linklblSampleCSV;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label lblSelectFolder;
        private System.Windows.Forms.Button btnSave;
        public System.Windows.Forms.CheckBox chkBoxDocklink;
        public System.Windows.Forms.CheckBox chkBoxAllDocuments;
        public System.Windows.Forms.CheckBox chkBoxRemoveEncryption;
        public System.Windows.Forms.CheckBox chkBoxInetHeader;
        public System.Windows.Forms.CheckBox chkBoxHTMLFormatting;
        public System.Windows.Forms.ComboBox cmbBoxSMTPFormat;
        public System.Windows.Forms.CheckBox chkBoxSetSMTP;
        public CueTextBox txtBoxDomainName;
        public CueTextBox txtBoxCSVFilePath;
        public CueTextBox txtBoxChngFoldName;
        public System.Windows.Forms.CheckBox chkBoxFolderMapping;
        private MovablePanel panel_Header;
        public System.Windows.Forms.Label lblDockLinks;
        public System.Windows.Forms.Label lblAllDocs;
        public System.Windows.Forms.Label lblRemoveEncryption;
        public System.Windows.Forms.Label lblInetHeader;
        public System.Windows.Forms.Label lblHTMLFormatting;
        public System.Windows.Forms.ComboBox cmbBoxFolderList;
        public System.Windows.Forms.CheckBox chkBoxMaintainFoldHierarchy;
        private System.Windows.Forms.TabPage tabPgAttachments;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox chkbx_MaxMsgSize;
        private System.Windows.Forms.TextBox txtBox_MaxMsgSize;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.GroupBox GrpBx_AttachmentFilter;
        private System.Windows.Forms.TextBox txtBox_MaxAttachSize;
        private System.Windows.Forms.RadioButton rdb_DetachAttachment;
        private System.Windows.Forms.RadioButton rdb_MaxAttachSize;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.CheckBox chkBx_AttachmentFilter;
        private System.Windows.Forms.CheckBox chkBx_ExcludeJunkItem;
        private System.Windows.Forms.CheckBox chkBx_ExcludeDeletedItem;
        private System.Windows.Forms.CheckBox chkBx_ExcludeSentItem;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
    }
}
