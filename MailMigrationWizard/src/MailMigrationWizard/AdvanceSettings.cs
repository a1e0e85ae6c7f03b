/*
 * Collects folder, attachment and message-size options for a migration run and hands them back
 * through public fields that the caller reads after the dialog closes. The constructor removes the
 * Options and Email Address Translation tabs, but their controls still exist, and Apply still
 * reads their states. Apply checks each section in turn and returns at the first failure with a
 * warning, leaving the dialog open. It closes only when every check passes and at least one folder
 * or attachment option is on. Folder mappings are kept in one dictionary that Save, Apply, the
 * folder combo and the mapping checkbox all read or change.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Resources;
using log4net;
using System.Text.RegularExpressions;
using SysFramework.Tools;


namespace MailMigrationWizard
{
    public partial class AdvanceSettings : Form
    {
        /// <summary>
        /// One static logger shared by every instance; handlers write caught exceptions here
        /// instead of showing them.
        /// </summary>
        public static ILog m_objLogFile = LogManager.GetLogger("AdvanceSettings");

        /// <summary>
        /// Prefix used in log messages by several handlers.
        /// </summary>
        private string CLASS_NAME = "AdvanceSettings";

        /// <summary>
        /// The caller reads these public fields after the dialog closes. Each Apply clears the
        /// option flags before it sets them from the dialog.
        /// </summary>
        public bool IsHTMLFormatting, IsInternetHeader, IsRemoveEncryption, IsAllDocuments, IsDockLink;
        /// <summary>
        /// Set only when Apply finds a selected SMTP format and a domain name that passes the
        /// pattern check.
        /// </summary>
        public bool IsSetSMTP;
        /// <summary>
        /// Copied from the three exclude checkboxes at the last Apply that got that far.
        /// </summary>
        public bool IsExcludeSentItem, IsExcludeDeletedItem, IsExcludeJunkItem; 
        /// <summary>
        /// Set when the CSV path box is not empty and the file exists, has a .csv extension and
        /// passes checkCSVFile.
        /// </summary>
        public bool ISAddCSV;
        /// <summary>
        /// Kept live by the mapping checkbox handler, and also reset from that checkbox by Save and
        /// SaveFolderMapping.
        /// </summary>
        public bool IsFolderMapping;
        /// <summary>
        /// True only after an Apply that passes every check; Reset sets it false, so the caller can
        /// tell whether to use the other fields.
        /// </summary>
        public bool ISAdvSettingsSelected;
        public bool IsMaxMsgSize, IsMaxAttachmentSize;
        public bool IsDetachAttachent, IsAttachmentFilter;
        /// <summary>
        /// Size in MB as typed, capped at "25" by Apply.
        /// </summary>
        public string MaxMsgSize;
        public string MaxAttachmentSize;

        /// <summary>
        /// strSMTPFormat holds the chosen pattern text, such as "firstname.lastname@domainname";
        /// strDomainName holds the trimmed domain.
        /// </summary>
        public string strSMTPFormat = null, strDomainName = null;
        /// <summary>
        /// Maps a standard folder name from the combo to its new name; each folder holds at most
        /// one entry because a later save replaces the earlier one.
        /// </summary>
        public Dictionary<string, string> objMapFoldDictionary = new Dictionary<string, string>();
        public Dictionary<string, string> CSVDictionary = new Dictionary<string, string>();
        public string strCSVFilePath = null;
      
        /// <summary>
        /// Updated live by its checkbox handler and recomputed from the checkbox on every Apply.
        /// </summary>
        public bool m_IsMaintainFoldHierarchy=false;
        
        public AdvanceSettings()
        {
            InitializeComponent();
            // The checkbox starts unchecked, so this assignment raises no CheckedChanged event.
            chkBoxMaintainFoldHierarchy.Checked = false;
            // Selecting the first items makes SelectedItem non-null for Apply and for the folder
            // lookup. Setting the folder index raises SelectedValueChanged, which finds no mapping
            // for "Inbox" and clears the name box.
            cmbBoxSMTPFormat.SelectedIndex = 0;
            cmbBoxFolderList.SelectedIndex = 0;
            // Removing these pages hides them, but their checkboxes stay unchecked and the CSV
            // path stays empty unless code sets them through the public fields.
            tabControl1.TabPages.Remove(tabPgOptions);
            tabControl1.TabPages.Remove(tabPgEmailAddrTrans);
        }

        /// <summary>
        /// Closes without validating; fields set by an earlier Apply keep their values, but
        /// ISAdvSettingsSelected tells the caller to ignore them.
        /// </summary>
        private void btnReset_Click(object sender, EventArgs e)
        {
            ISAdvSettingsSelected = false;
            Close();
        }
        protected override System.Windows.Forms.CreateParams CreateParams
        {
            get
            {
                // Adds WS_EX_COMPOSITED (0x02000000), which double-buffers the window and its
                // children to reduce flicker, and WS_EX_LAYERED (0x00080000) to the window's
                // extended styles.
                System.Windows.Forms.CreateParams handleParam = base.CreateParams;
                handleParam.ExStyle |= 0x02000000;   
                handleParam.ExStyle |= 0x00080000;   
                return handleParam;
            }
        }
        private void linklblSampleCSV_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
    
                // The link is marked visited before the file check, so it shows as visited even
                // when the file is missing.
                linklblSampleCSV.LinkVisited = true;
                // A missing sample file is only logged; the user sees no alert. When it exists,
                // the shell opens it with the program registered for .csv.
                if (!File.Exists(Application.StartupPath + "\\sample.csv"))
                {
                    m_objLogFile.Error("AdvanceSettings->linklblSampleCSV_LinkClicked(): \"" + Application.StartupPath + "\\sample.csv\" does not exist.");
                    return;
                }
                Process.Start(Application.StartupPath + "\\sample.csv");
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("AdvanceSettings->linklblSampleCSV_LinkClicked(): ", ex);
            }
        }

        private void btnApply_Click(object sender, EventArgs e)
        {
            try
            {
                // Clears the section flags so values from an earlier Apply do not carry over. An
                // early return below leaves the flags set so far in place and
                // ISAdvSettingsSelected unchanged.
                IsSetSMTP = ISAddCSV = IsExcludeSentItem = IsExcludeDeletedItem = IsExcludeJunkItem = IsMaxMsgSize = IsMaxAttachmentSize = IsDetachAttachent = IsAttachmentFilter = false;
                IsHTMLFormatting = chkBoxHTMLFormatting.Checked;
                IsInternetHeader = chkBoxInetHeader.Checked;
                IsAllDocuments = chkBoxAllDocuments.Checked;
                IsRemoveEncryption = chkBoxRemoveEncryption.Checked;
                IsDockLink = chkBoxDocklink.Checked;
                if (chkBoxSetSMTP.Checked)
                {
                    if (cmbBoxSMTPFormat.SelectedItem == null)
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, " Please Select SMTP format.", Choice.OK, IconType.Warning);
                        return;
                    }
                    strSMTPFormat = cmbBoxSMTPFormat.SelectedItem.ToString();
                    if (string.IsNullOrEmpty(txtBoxDomainName.Text))
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, " Please enter Domain name.",Choice.OK, IconType.Warning);
                        return;
                    }
                    strDomainName = txtBoxDomainName.Text.Trim();
                    // Needs one or more labels followed by a dot, then 2 to 9 letters. Each label
                    // starts with a letter, ends with a letter or digit and is at least two
                    // characters long. "mail.example.com" passes; "example" (no dot) and "a.com"
                    // (one-letter label) fail.
                    string RegularExpression = @"^(([a-zA-Z][-\w]*[0-9a-zA-Z]\.)+[a-zA-Z]{2,9})$";
                    if (!(Regex.IsMatch(strDomainName, RegularExpression)))
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, " Please enter valid domain name.", Choice.OK, IconType.Warning);
                        return;
                    }
                    IsSetSMTP = true;
                }

                    // Runs whether or not SMTP is set; the SMTP checkbox handler empties this box,
                    // so the two choices exclude each other.
                    if (!string.IsNullOrEmpty(txtBoxCSVFilePath.Text))
                    {
                        if (!File.Exists(txtBoxCSVFilePath.Text))
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, "\"" + txtBoxCSVFilePath.Text + "\" file does not exist.Please select valid file path.", Choice.OK, IconType.Warning);
                            return;
                        }
                        // The comparison is case-sensitive, so only ".csv" and ".CSV" pass; a name
                        // ending in ".Csv" is rejected.
                        if (Path.GetExtension(txtBoxCSVFilePath.Text) != ".csv" && Path.GetExtension(txtBoxCSVFilePath.Text) != ".CSV")
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, " Please select valid .csv file.", Choice.OK, IconType.Warning);
                            return;
                        }
                        // checkCSVFile shows its own alert when the header is wrong, so none is
                        // needed here.
                        if (!checkCSVFile(txtBoxCSVFilePath.Text))
                            return;
                        ISAddCSV = true;
                    }
                // This flag follows the mapping checkbox through its CheckedChanged handler.
                if (IsFolderMapping)
                {

                    if (cmbBoxFolderList.SelectedItem == null)
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, " Please select folder for mapping.", Choice.OK, IconType.Warning);
                        return;
                    }
                    // The trimmed name is written back to the box so that SaveFolderMapping stores
                    // it without surrounding spaces.
                    txtBoxChngFoldName.Text=txtBoxChngFoldName.Text.Trim();
                    if (string.IsNullOrEmpty(txtBoxChngFoldName.Text))
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, " Please enter changed folder name to proceed further.", Choice.OK, IconType.Warning);
                        return;
                    }
                    // Stores the mapping for the current selection; mappings saved earlier for
                    // other folders stay in the dictionary.
                    if (!SaveFolderMapping())
                        return;
                    if (chkBoxFolderMapping.Enabled && chkBoxFolderMapping.Checked)
                    {
                        IsFolderMapping = true;
                        m_IsMaintainFoldHierarchy = true;
                    }
                                    
                }
              
                 // The checkbox alone decides the value handed to the caller; any earlier
                 // assignment in this method is overwritten here.
                 if ( chkBoxMaintainFoldHierarchy.Enabled && chkBoxMaintainFoldHierarchy.Checked)
                  {
                    m_IsMaintainFoldHierarchy = true;
                  }else m_IsMaintainFoldHierarchy = false;
                 if (chkBx_ExcludeSentItem.Checked)
                 {
                     IsExcludeSentItem = true;
                 }
                 if (chkBx_ExcludeDeletedItem.Checked)
                 {
                     IsExcludeDeletedItem = true;
                 }
                 if (chkBx_ExcludeJunkItem.Checked)
                 {
                     IsExcludeJunkItem = true;
                 }
                 if (chkbx_MaxMsgSize.Checked)
                 {
                     // The KeyPress handler admits only digits and control keys, but pasted text
                     // can hold anything. Text that is not a number is rejected here with a warning.
                     int Messagesize;
                     if (int.TryParse(txtBox_MaxMsgSize.Text, out Messagesize))
                     {
                         // Values above 25 are cut to 25 in the box and in the field: "40" becomes
                         // "25", "7" stays "7". A number too big for int fails TryParse and gets
                         // the warning.
                         if (25 < Messagesize)
                         {
                             txtBox_MaxMsgSize.Text = "25";
                         }
                         IsMaxMsgSize = true;
                         MaxMsgSize = txtBox_MaxMsgSize.Text;
                     }
                     else
                     {
                         SysUtil.ShowAlert(MessageClass.strAppName, " Please enter max message size to proceed further.", Choice.OK, IconType.Warning);
                         return;
                     }
                 }

                 if (chkBx_AttachmentFilter.Checked)
                 {
                     // The filter checkbox handler selects this radio when the filter is turned
                     // on, so this branch is the default.
                     if (rdb_MaxAttachSize.Checked)
                     {
                         int AttachSize;
                         if (int.TryParse(txtBox_MaxAttachSize.Text, out AttachSize))
                         {
                             // Same cap as the message size: "30" is stored as "25".
                             if (25 < AttachSize)
                             {
                                 txtBox_MaxAttachSize.Text = "25";
                             }
                             IsMaxAttachmentSize = true;
                             MaxAttachmentSize = txtBox_MaxAttachSize.Text;
                             IsAttachmentFilter = true;
                         }
                         else
                         {
                             IsAttachmentFilter = false;
                             SysUtil.ShowAlert(MessageClass.strAppName, " Please enter max attachment size to proceed further.", Choice.OK, IconType.Warning);
                             return;
                         }
                     }
                     else if (rdb_DetachAttachment.Checked)
                     {
                         IsAttachmentFilter = true;
                         IsDetachAttachent = true;
                     }
                 }
               
                 // At least one folder or attachment option must be on; the hidden Options
                 // checkboxes do not count. Example: only Exclude Sent Items checked passes and
                 // closes the dialog.
                 if (((chkBx_AttachmentFilter.Checked) || chkbx_MaxMsgSize.Checked || chkBx_ExcludeJunkItem.Checked || chkBx_ExcludeDeletedItem.Checked || chkBx_ExcludeSentItem.Checked || chkBoxMaintainFoldHierarchy.Checked || IsFolderMapping))
                 {
                     ISAdvSettingsSelected = true;
                 }
                 else
                 {
                     SysUtil.ShowAlert(MessageClass.strAppName, " Please select atleast one advanced settings option to apply filter.", Choice.OK, IconType.Warning);
                     return;
                 }
                // Reached only after every check above has passed.
                Close();
            }
            catch (Exception ex)
            {
                // Any exception is logged and the dialog stays open without an alert.
                m_objLogFile.Error("AdvanceSettings->btnApply_Click(): ", ex);
            }
        }
        /// <summary>
        /// Accepts a file whose first line has exactly two comma-separated fields that match
        /// CNVALUES and SMTPADDRESS in any case. "CNValues,SMTPAddress" passes; "CNValues,
        /// SMTPAddress" fails because fields are not trimmed. A first line with a field count other
        /// than two returns false with no alert. In an empty file ReadLine gives null, Split
        /// throws, and the exception is logged and false returned.
        /// </summary>
        private bool checkCSVFile(string p_strFilePath)
        {
            StreamReader objReader = null;
            try
            {
                objReader = new StreamReader(p_strFilePath);
                string line = objReader.ReadLine(); // 1st line CN and SMTP
                string[] arrCNSMTP = line.Split(',');
                if(arrCNSMTP.Length==2)
                {
                    if(arrCNSMTP[0].ToUpper()!="CNVALUES" || arrCNSMTP[1].ToUpper()!="SMTPADDRESS")
                    {
                        SysUtil.ShowAlert(MessageClass.strAppName, " Please select valid .csv file.",Choice.OK, IconType.Warning);
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                // Only a sharing error whose message holds this English text is shown to the user;
                // other errors are only logged.
                if (ex.Message.Contains("The process cannot access the file"))
                {
                    SysUtil.ShowAlert(MessageClass.strAppName, ex.Message, Choice.OK, IconType.Error);
                }
                m_objLogFile.Error("checkCSVFile :" + ex.Message);
            }
            finally
            {
                // Closes the reader on every path, including the early returns.
                if (objReader != null)
                    objReader.Close();
            }
            return false;
        }
        /// <summary>
        /// Same mapping rules as the Save button, without the success alert, returning false when
        /// the user must correct input. A name equal to a standard folder is allowed only for that
        /// same folder: Inbox to "Inbox" is stored, Inbox to "Drafts" is rejected. The test is
        /// case-sensitive, so "drafts" passes. An exception is logged and the method still returns
        /// true.
        /// </summary>
        public bool SaveFolderMapping()
        {
            IsFolderMapping = chkBoxFolderMapping.Checked;
            try
            {
                if (IsFolderMapping && !string.IsNullOrEmpty(txtBoxChngFoldName.Text))
                {
                    if (cmbBoxFolderList.Items.Contains(txtBoxChngFoldName.Text))
                    {
                        if (txtBoxChngFoldName.Text != cmbBoxFolderList.SelectedItem.ToString())
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, "Folder name is not proper.", Choice.OK, IconType.Error);
                            return false;
                        }
                    }
                    // Removing first lets Add replace an earlier mapping for the same folder
                    // without a duplicate-key exception.
                    if (objMapFoldDictionary.ContainsKey(cmbBoxFolderList.SelectedItem.ToString()))
                    {
                        objMapFoldDictionary.Remove(cmbBoxFolderList.SelectedItem.ToString());
                    }
                    objMapFoldDictionary.Add(cmbBoxFolderList.SelectedItem.ToString(), txtBoxChngFoldName.Text);
                  
                }
                // Checked even when mapping is off, so Apply's call fails on an empty name in
                // either case.
                if (string.IsNullOrEmpty(txtBoxChngFoldName.Text))
                {
                    SysUtil.ShowAlert(MessageClass.strAppName, " Please enter changed folder name to proceed further.", Choice.OK, IconType.Warning);
                    return false;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("AdvanceSetting->btnSave_Click(): " + ex.Message);
                m_objLogFile.Error("AdvanceSetting->btnSave_Click(): " + ex.StackTrace);
            }
            return true;
        }
        /// <summary>
        /// Lets the user store one mapping per folder in turn before Apply; the dictionary keeps
        /// them all until the mapping checkbox is cleared.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            IsFolderMapping = chkBoxFolderMapping.Checked;
            try
            {
                if (IsFolderMapping && !string.IsNullOrEmpty(txtBoxChngFoldName.Text))
                {
                    if (cmbBoxFolderList.Items.Contains(txtBoxChngFoldName.Text))
                    {
                        if (txtBoxChngFoldName.Text != cmbBoxFolderList.SelectedItem.ToString())
                        {
                            SysUtil.ShowAlert(MessageClass.strAppName, "Folder name is not proper.",Choice.OK,IconType.Error);
                            return;
                        }
                    }
                    if (objMapFoldDictionary.ContainsKey(cmbBoxFolderList.SelectedItem.ToString()))
                    {
                        objMapFoldDictionary.Remove(cmbBoxFolderList.SelectedItem.ToString());
                    }
                    objMapFoldDictionary.Add(cmbBoxFolderList.SelectedItem.ToString(), txtBoxChngFoldName.Text);

                    SysUtil.ShowAlert(MessageClass.strAppName, "Mapping saved successfully.", Choice.OK, IconType.Information);
                }
                if (string.IsNullOrEmpty(txtBoxChngFoldName.Text))
                {
                    SysUtil.ShowAlert(MessageClass.strAppName, " Please enter changed folder name to proceed further.",Choice.OK,IconType.Warning);
                    return;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error("AdvanceSetting->btnSave_Click(): " + ex.Message);
                m_objLogFile.Error("AdvanceSetting->btnSave_Click(): " + ex.StackTrace);
            }
        }

        private void chkBoxSetSMTP_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkBoxSetSMTP.Checked)
                {
                    cmbBoxSMTPFormat.Enabled = true;
                    txtBoxDomainName.Enabled = true;
                    // Looks the CSV page up by its Name; the page stays in the inner tab control
                    // even though the outer tabs were removed.
                    tabControl2.TabPages["tabPgAddCSV"].Enabled = false;
                    // Clearing the path makes Apply skip its CSV branch while SMTP is set.
                    txtBoxCSVFilePath.Text = "";
                }
                else
                {
                    cmbBoxSMTPFormat.Enabled = false;
                    txtBoxDomainName.Enabled = false;
                    tabControl2.TabPages["tabPgAddCSV"].Enabled = true;
                }
            }
            catch (Exception)
            {

            }
        }

        private void btnBrowse_Click(object sender, EventArgs e)
        {
            try
            {
                OpenFileDialog DialogOpen = new OpenFileDialog();
                DialogOpen.DefaultExt = ".csv";
                DialogOpen.Filter = "CSV Files (*.csv)|*.csv";
                if (DialogOpen.ShowDialog() == DialogResult.OK)
                {
                    // Only copies the path; existence, extension and header are checked at Apply.
                    txtBoxCSVFilePath.Text = DialogOpen.FileName;                    
                }
            
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->btnBrowse_Click(): ", ex);
            }
        }

        private void chkBoxFolderMapping_CheckedChanged(object sender, EventArgs e)
        {
            if (chkBoxFolderMapping.Checked)
            {
                cmbBoxFolderList.Enabled = true;
                txtBoxChngFoldName.Enabled = true;
                btnSave.Enabled = true;
                IsFolderMapping = true;
            }
            else
            {
                IsFolderMapping = false;
                cmbBoxFolderList.Enabled = false;
                txtBoxChngFoldName.Enabled = false;
                btnSave.Enabled = false;
                // Turning mapping off discards every saved mapping, so turning it back on starts
                // from an empty dictionary.
                if (objMapFoldDictionary != null && objMapFoldDictionary.Count > 0)
                    objMapFoldDictionary.Clear();
                // The box is already unchecked here, so this raises no further CheckedChanged
                // event.
                chkBoxFolderMapping.Checked = false;
            }
        }

        private void chkbx_MaxMsgSize_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkbx_MaxMsgSize.Checked)
                {
                    // The size box is usable only while the checkbox is on; Apply reads it only in
                    // that case too.
                    txtBox_MaxMsgSize.Enabled = true;
                }
                else
                {
                    txtBox_MaxMsgSize.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->chkbx_MaxMsgSize_CheckedChanged(): ", ex);
            }        
        }

        private void rdb_DetachAttachment_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void rdb_MaxAttachSize_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (rdb_MaxAttachSize.Checked)
                {
                    // Setting Checked from the filter checkbox handler also runs this, so the size
                    // box follows the radio in both directions.
                    txtBox_MaxAttachSize.Enabled = true;
                }
                else
                {
                    txtBox_MaxAttachSize.Enabled = false;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->rdb_DetachAttachment_CheckedChanged(): ", ex);
            }      
        }

        private void chkBx_AttachmentFilter_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                if (chkBx_AttachmentFilter.Checked)
                {
                    GrpBx_AttachmentFilter.Enabled = true;
                    // Selecting the size radio by default enables its text box through
                    // rdb_MaxAttachSize_CheckedChanged.
                    rdb_MaxAttachSize.Checked = true;
                }
                else
                {
                    GrpBx_AttachmentFilter.Enabled = false;
                    // Clearing both radios leaves neither selected and disables the size box, so a
                    // later re-enable starts from the size option again.
                    rdb_DetachAttachment.Checked = false;
                    rdb_MaxAttachSize.Checked = false;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->chkBx_AttachmentFilter_CheckedChanged(): ", ex);
            }

        }
        

        private void chkBx_ExcludeSentItem_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void AdvanceSettings_Load(object sender, EventArgs e)
        {

        }

        private void AdvanceSettings_Load_1(object sender, EventArgs e)
        {

        }

        private void chkBx_ExcludeDeletedItem_CheckedChanged(object sender, EventArgs e)
        {

        }

        private void txtBox_MaxMsgSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Control characters such as Backspace and Ctrl+V pass; every other non-digit
                // keystroke is dropped, so pasted text can still hold non-digits.
                if (!(Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar)))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->txtBox_MaxMsgSize_KeyPress(): ", ex);
            }    
        }

        private void txtBox_MaxAttachSize_KeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                // Same filter as the message size box; Apply's TryParse catches what gets past it.
                if (!(Char.IsControl(e.KeyChar) || Char.IsDigit(e.KeyChar)))
                {
                    e.Handled = true;
                }
            }
            catch (Exception ex)
            {
                m_objLogFile.Error(CLASS_NAME + "->txtBox_MaxMsgSize_KeyPress(): ", ex);
            }   
        }

        private void cmbBoxFolderList_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        private void cmbBoxFolderList_SelectedValueChanged(object sender, EventArgs e)
        {
            try
            {
                // Shows the saved new name for the chosen folder, or an empty box when none was
                // saved, so the user edits the existing mapping rather than a stale value.
                if (objMapFoldDictionary.ContainsKey(cmbBoxFolderList.SelectedItem.ToString()))
                {
                    txtBoxChngFoldName.Text = objMapFoldDictionary[cmbBoxFolderList.SelectedItem.ToString()];
                }
                else
                {
                    txtBoxChngFoldName.Text = "";
                }
            }
            catch (Exception)
            { }
        }

        private void chkBoxMaintainFoldHierarchy_CheckedChanged(object sender, EventArgs e)
        {
            try
            {
                // Keeps the public field in step with the box between Applies; Apply recomputes it
                // from the checkbox anyway.
                if (chkBoxMaintainFoldHierarchy.Checked)
                {
                    m_IsMaintainFoldHierarchy = true;
                }
                else
                {
                    m_IsMaintainFoldHierarchy = false;
                }
            }
            catch (Exception)
            { }
        }     
    }
}
