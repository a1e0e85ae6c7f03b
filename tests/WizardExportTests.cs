/*
 * Walks the export wizard from the add-files step onward as a user would. ExportStep is the shared
 * setup: it writes two empty PST files, adds them, presses Next, and hands back the main window
 * and the export panel. The tests then work the export panel's grid, logins, advance settings
 * dialog and export button. They check which control the main panel holds, the filter options
 * built, and the exact message texts in order. Where a click opens a window that must be worked
 * before the test continues, the test first sets a Ui.OnTick lambda that acts on that window and
 * finally closes it.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MailMigrationWizard;
using MailMigrationWizard.UserControls;
using MailMigrationWizard.UserControls.AddFileUserControls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// From the add-files step through the export step to the end of an export, as a user goes.
    /// </summary>
    public class WizardExportTests
    {
        // The main window with two PST files added and Next pressed.
        private static MainForm ExportStep(out ExportToGSuite p_objPanel)
        {
            MainForm l_objForm = Ui.MainWindow();
            // The add-files step is expected as panel_Main's first control in a fresh window.
            ExchangeImprotExportCtrl l_objAddFiles = (ExchangeImprotExportCtrl)l_objForm.panel_Main.Controls[0];
            string l_strFolder = Path.Combine(StandIns.BinDir, "Temp");
            Directory.CreateDirectory(l_strFolder);
            // Fixed names, so the grid check can expect first.pst and second.pst in that order.
            string[] l_arrFiles = { Path.Combine(l_strFolder, "first.pst"), Path.Combine(l_strFolder, "second.pst") };
            foreach (string l_strFile in l_arrFiles)
                File.WriteAllText(l_strFile, "");
            l_objAddFiles.AddFiles(l_arrFiles);
            l_objAddFiles.btnNext.PerformClick();
            Ui.Pump();
            // The export panel is reached through the second-step control that Next placed in
            // panel_Main.
            p_objPanel = l_objForm.m_objSecondStepUsrCntrl.m_objExportToGSuite;
            return l_objForm;
        }

        [Fact]
        public void NextShowsExportStepWithARowPerFileAndPreviousAndHomeComeBack()
        {
            Ui.SetSetting("IsFirstRun", "false");
            Ui.Start(() => Ui.Run(() =>
            {
                ExportToGSuite l_objPanel;
                MainForm l_objForm = ExportStep(out l_objPanel);
                // Next must leave the second-step control as panel_Main's single control.
                Assert.Same(l_objForm.m_objSecondStepUsrCntrl, Assert.Single(l_objForm.panel_Main.Controls.Cast<Control>()));
                Assert.Equal(new[] { "first.pst", "second.pst" }, l_objPanel.MailBoxGridView.Rows.Cast<DataGridViewRow>().Select(r => Path.GetFileName((string)r.Cells["FilePath"].Value)));
                ExchangeImprotExportCtrl l_objAddFiles = Ui.Field<ExchangeImprotExportCtrl>(l_objForm, "m_objExchangeImpExpCtrl");
                // Previous must bring back the very same add-files instance, with both selected
                // files still listed.
                l_objForm.m_objSecondStepUsrCntrl.btnPrevious_Click(null, null);
                Assert.Same(l_objAddFiles, Assert.Single(l_objForm.panel_Main.Controls.Cast<Control>()));
                Assert.Equal(2, l_objAddFiles.m_dtSelectedFiles.Rows.Count);
                // Going forward again enables Home. Home then returns to the same add-files
                // control and disables itself.
                l_objAddFiles.btnNext.PerformClick();
                Assert.True(l_objForm.HomeToolStripBtn.Enabled);
                l_objForm.HomeToolStripBtn.PerformClick();
                Assert.Same(l_objAddFiles, Assert.Single(l_objForm.panel_Main.Controls.Cast<Control>()));
                Assert.False(l_objForm.HomeToolStripBtn.Enabled);
                Ui.Close(l_objForm);
            }));
        }

        [Fact]
        public void ExportWithNoRowReadyAsksForALogin()
        {
            Ui.SetSetting("IsFirstRun", "false");
            Ui.Start(() => Ui.Run(() =>
            {
                ExportToGSuite l_objPanel;
                MainForm l_objForm = ExportStep(out l_objPanel);
                DataGridViewRow l_objRow = l_objPanel.MailBoxGridView.Rows[0];
                // Only the first row gets an account, and it gets no password before Login.
                l_objRow.Cells["GSuiteUser"].Value = "migration@gmail.com";
                l_objPanel.Login(l_objRow);
                l_objForm.m_objSecondStepUsrCntrl.BtnExport_Click(null, null);
                // Two prompts are expected in order: one for the missing password at Login, and
                // one from Export finding no authenticated row. No report window opens.
                Assert.Equal(new[] { "Please enter the G Suite account and its password.", "Please authenticate atleast one G Suite user to proceed further." }, Ui.Messages);
                Assert.Null(Ui.Open<ExpReport>());
                Ui.Close(l_objForm);
            }));
        }

        [Fact]
        public void AdvanceSettingsAppliedArriveInFilterOptions()
        {
            Ui.SetSetting("IsFirstRun", "false");
            Ui.Start(() => Ui.Run(() =>
            {
                ExportToGSuite l_objPanel;
                MainForm l_objForm = ExportStep(out l_objPanel);
                // Checked before the button is pressed, because the options asserted below expect
                // AdvanceSettingSelected.
                l_objPanel.chkAdvanceSettings.Checked = true;
                int l_iStep = 0;
                // The options are read right after btnAdvanceSettings.PerformClick below, so every
                // change is made from this lambda while the dialog is open.
                Ui.OnTick = () =>
                {
                    // One step a tick, each once the message box of the one before is answered and closed.
                    AdvanceSettings l_objDialog = Ui.Open<AdvanceSettings>();
                    // The Messages count must have reached l_iStep, so each step waits for the
                    // message the step before it caused. Step 0 waits for none.
                    if (l_objDialog == null || Ui.Messages.Count < l_iStep || Application.OpenForms.Cast<Form>().Any(f => f.GetType().Name == "MessageBoxForm"))
                        return;
                    CueTextBox l_objNewName = Ui.Field<CueTextBox>(l_objDialog, "txtBoxChngFoldName");
                    // l_iStep is advanced before the case runs, so a later tick goes on to the
                    // next case.
                    switch (l_iStep++)
                    {
                        case 0:
                            Ui.Field<CheckBox>(l_objDialog, "chkBoxFolderMapping").Checked = true;
                            Ui.Field<ComboBox>(l_objDialog, "cmbBoxFolderList").SelectedItem = "Sent Items";
                            // Maps Sent Items to Sent Mail, which is the only pair the final
                            // options expect.
                            l_objNewName.Text = "Sent Mail";
                            // Posted, so that the message box that Save shows is answered.
                            l_objDialog.BeginInvoke(new MethodInvoker(Ui.Field<Button>(l_objDialog, "btnSave").PerformClick));
                            // Returns without Apply, so the dialog stays open for the next step
                            // after the save message.
                            return;
                        case 1:
                            // A pasted size that is no number, after Exclude Sent Items is set.
                            Ui.Field<CheckBox>(l_objDialog, "chkBx_ExcludeSentItem").Checked = true;
                            Ui.Field<CheckBox>(l_objDialog, "chkbx_MaxMsgSize").Checked = true;
                            // The letter O in "4O" makes the size no number, and the expected
                            // reply is the max-size prompt.
                            Ui.Field<TextBox>(l_objDialog, "txtBox_MaxMsgSize").Text = "4O";
                            break;
                        case 2:
                            // Exclude Sent Items turned off again; the new name is another standard folder's.
                            Ui.Field<CheckBox>(l_objDialog, "chkBx_ExcludeSentItem").Checked = false;
                            Ui.Field<CheckBox>(l_objDialog, "chkBx_ExcludeJunkItem").Checked = true;
                            Ui.Field<CheckBox>(l_objDialog, "chkBoxMaintainFoldHierarchy").Checked = true;
                            Ui.Field<TextBox>(l_objDialog, "txtBox_MaxMsgSize").Text = "40";
                            // Inbox as the new name is expected to be refused with "Folder name is
                            // not proper.".
                            l_objNewName.Text = "Inbox";
                            break;
                        case 3:
                            // Cleared first so no later tick acts again. Only three messages are
                            // asserted, so this Apply is expected to end the dialog without a
                            // fourth.
                            Ui.OnTick = null;
                            l_objNewName.Text = "Sent Mail";
                            break;
                    }
                    // Posted rather than clicked inside the tick, so the click and any message box
                    // it raises run after this lambda returns.
                    l_objDialog.BeginInvoke(new MethodInvoker(Ui.Field<Button>(l_objDialog, "btnApply").PerformClick));
                };
                l_objPanel.btnAdvanceSettings.PerformClick();
                FilterOptions l_objOptions = l_objPanel.GetFilterOptions();
                Assert.True(l_objOptions.AdvanceSettingSelected && l_objOptions.ISAdvSettings);
                Assert.Equal(new Dictionary<string, string> { { "Sent Items", "Sent Mail" } }, l_objOptions.objMapFoldDictionary);
                Assert.True(l_objOptions.FolderMapping && l_objOptions.IsExcludeJunkItems && l_objOptions.IsMaxMsgSize && l_objOptions.IsMaintainFoldHierarchy);
                // Exclude Sent Items ends off, as set at step 2.
                Assert.False(l_objOptions.IsExcludeSentItems);
                // The expected size is 25, not the 40 typed at step 2.
                Assert.Equal("25", l_objOptions.MaxMsgSize);
                Assert.Equal(new[] { "Mapping saved successfully.", " Please enter max message size to proceed further.", "Folder name is not proper." }, Ui.Messages);
                Ui.Close(l_objForm);
            }));
        }

        [Fact]
        public void ExportRunEndsWithEachRowFailedAndOkEnabled()
        {
            Ui.SetSetting("IsFirstRun", "false");
            Ui.Start(() => Ui.Run(() =>
            {
                ExportToGSuite l_objPanel;
                MainForm l_objForm = ExportStep(out l_objPanel);
                // Every row gets an account and password and is logged in, so Export has rows to
                // run.
                foreach (DataGridViewRow l_objRow in l_objPanel.MailBoxGridView.Rows)
                {
                    l_objRow.Cells["GSuiteUser"].Value = "migration@gmail.com";
                    l_objRow.Cells["Password"].Value = "Migrate-2024";
                    l_objPanel.Login(l_objRow);
                }
                string[] l_arrStatus = null;
                // An enabled Ok button on the report is taken as the end of the run. Only then are
                // the row statuses read and Ok pressed, and the assertions after BtnExport_Click
                // expect the statuses already captured.
                Ui.OnTick = () =>
                {
                    ExpReport l_objReport = Ui.Open<ExpReport>();
                    if (l_objReport == null || !l_objReport.btnOk.Enabled)
                        return;
                    l_arrStatus = l_objReport.dtGrdVwFinalReport.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["FinalReportStatus"].Value).ToArray();
                    l_objReport.btnOk.PerformClick();
                };
                l_objForm.m_objSecondStepUsrCntrl.BtnExport_Click(null, null);
                Assert.Equal(new[] { "Failed", "Failed" }, l_arrStatus);
                // First comes the demo limit notice, then the failure notice, and the main window
                // must be enabled again afterward.
                Assert.Equal(new[] { "Demo version will export only 25 items per folder.", "Unable to export the below PST file(s)." }, Ui.Messages);
                Assert.True(l_objForm.Enabled);
                Ui.Close(l_objForm);
            }));
        }
    }
}
