/*
 * Starts the wizard's main window under chosen saved settings and checks its title, first step,
 * menus, exit and about boxes. Each test sets the settings it depends on before the start and may
 * read them back after the window closes to see what was saved. RunMultipleInstances is put back
 * to False at the end of its test.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using MailMigrationWizard;
using MailMigrationWizard.UserControls.AddFileUserControls;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The wizard's start and its menus, with the main window created as Program creates it.
    /// </summary>
    public class WizardStartTests
    {
        [Fact]
        public void DemoStartShowsAddFilesStepAndFirstRunCheck()
        {
            // IsFirstRun set to true gives the demo window and a first-run check, whose result is
            // the single expected message.
            Ui.SetSetting("IsFirstRun", "true");
            Ui.Start(() => Ui.Run(() =>
            {
                MainForm l_objForm = Ui.MainWindow();
                Assert.True(l_objForm.m_IsDemoVersion);
                Assert.EndsWith(" - Demo Version", l_objForm.Text);
                Assert.IsType<ExchangeImprotExportCtrl>(Assert.Single(l_objForm.panel_Main.Controls.Cast<Control>()));
                Assert.Contains("Access to the file system: OK", Assert.Single(Ui.Messages));
                Ui.Close(l_objForm);
            }));
            // Checked after the window closes: the first run turns IsFirstRun to "false".
            Assert.Equal("false", Ui.Setting("IsFirstRun"));
        }

        [Fact]
        public void RunMultipleInstancesIsSavedAndReadBackAtNextStart()
        {
            Ui.SetSetting("IsFirstRun", "false");
            Ui.SetSetting("RunMultipleInstances", "False");
            Ui.Start(() => Ui.Run(() =>
            {
                MainForm l_objForm = Ui.MainWindow();
                ToolStripMenuItem l_objItem = Ui.Field<ToolStripMenuItem>(l_objForm, "runMultipleInstancesToolStripMenuItem");
                Assert.False(l_objItem.Checked);
                // One click toggles the item. The new value is expected to be stored as "True"
                // once the window has closed, and a second start must show the item checked.
                l_objItem.PerformClick();
                Ui.Close(l_objForm);
            }));
            Assert.Equal("True", Ui.Setting("RunMultipleInstances"));
            Ui.Start(() => Ui.Run(() =>
            {
                MainForm l_objForm = Ui.MainWindow();
                Assert.True(Ui.Field<ToolStripMenuItem>(l_objForm, "runMultipleInstancesToolStripMenuItem").Checked);
                Ui.Close(l_objForm);
            }));
            // Put back so later starts see False again.
            Ui.SetSetting("RunMultipleInstances", "False");
        }
    
        [Fact]
        public void ExitAsksThenRemovesTempFoldersAndCloses()
        {
            Ui.SetSetting("IsFirstRun", "false");
            Ui.Start(() => Ui.Run(() =>
            {
                string l_strEncrypted = Path.Combine(StandIns.BinDir, "EncryptFolderName");
                string l_strAppDataTemp = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\CDTPL\Temp";
                // Both folders are made beforehand so that their removal on exit can be seen.
                Directory.CreateDirectory(l_strEncrypted);
                Directory.CreateDirectory(l_strAppDataTemp);
                MainForm l_objForm = Ui.MainWindow();
                ToolStripButton l_objExit = Ui.Field<ToolStripButton>(l_objForm, "ExitToolStripBtn");
                // With "No", the close is declined: the form stays undisposed and the folder
                // stays.
                Ui.Answer = "No";
                l_objExit.PerformClick();
                Ui.Pump();
                Assert.False(l_objForm.IsDisposed);
                Assert.True(Directory.Exists(l_strEncrypted));
                // With "Yes", the same question is asked again, and this time the form is disposed
                // and both folders are gone.
                Ui.Answer = "Yes";
                l_objExit.PerformClick();
                Ui.Pump();
                Assert.Equal(new[] { "Are you sure you want to close the application?", "Are you sure you want to close the application?" }, Ui.Messages);
                Assert.True(l_objForm.IsDisposed);
                Assert.False(Directory.Exists(l_strEncrypted));
                Assert.False(Directory.Exists(l_strAppDataTemp));
            }));
        }

        [Fact]
        public void AboutAndCheckPrerequisiteShowTheirOutcome()
        {
            Ui.SetSetting("IsFirstRun", "false");
            Ui.Start(() => Ui.Run(() =>
            {
                MainForm l_objForm = Ui.MainWindow();
                Ui.Field<ToolStripMenuItem>(l_objForm, "AboutUSToolStripMenuItem").PerformClick();
                Ui.Field<ToolStripMenuItem>(l_objForm, "CheckPreReqToolStripMenuItem").PerformClick();
                Assert.Equal(2, Ui.Messages.Count);
                // The about text carries the version and the ProductUrl setting, and the
                // prerequisite check reports file system access as OK.
                Assert.Contains("Version 1.0", Ui.Messages[0]);
                Assert.Contains(Ui.Setting("ProductUrl"), Ui.Messages[0]);
                Assert.Contains("Access to the file system: OK", Ui.Messages[1]);
                Ui.Close(l_objForm);
            }));
        }
    }
}
