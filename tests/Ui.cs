using System;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Runs the wizard's windows in the test: on a UI thread of their own, with every message box answered
    /// by the test (no test waits on a modal dialog).
    /// </summary>
    internal static class Ui
    {
        /// <summary>The button that answers the next message boxes.</summary>
        public static string Answer = "OK";
        /// <summary>The texts of the message boxes answered so far.</summary>
        public static readonly List<string> Messages = new List<string>();
        /// <summary>What the test does, as a user would, while a dialog of the program is open.</summary>
        public static Action OnTick;

        /// <summary>
        /// Runs the body as a new start of the program: in an application domain of its own, which reads the
        /// program's settings afresh (Mono's RefreshSection does not reload them in a running program).
        /// </summary>
        public static void Start(CrossAppDomainDelegate p_objBody)
        {
            AppDomain l_objDomain = AppDomain.CreateDomain("wizard", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                l_objDomain.DoCallBack(p_objBody);
            }
            finally
            {
                AppDomain.Unload(l_objDomain);
            }
        }

        public static void Run(Action p_objBody)
        {
            Exception l_objError = null;
            Thread l_objThread = new Thread(() =>
            {
                System.Windows.Forms.Timer l_objTimer = new System.Windows.Forms.Timer { Interval = 200 };
                l_objTimer.Tick += (sender, e) =>
                {
                    AnswerMessageBoxes();
                    if (OnTick != null)
                        OnTick();
                };
                l_objTimer.Start();
                try { p_objBody(); }
                catch (Exception ex) { l_objError = ex; }
                l_objTimer.Dispose();
            });
            l_objThread.SetApartmentState(ApartmentState.STA);
            Messages.Clear();
            Answer = "OK";
            OnTick = null;
            l_objThread.Start();
            if (!l_objThread.Join(120000))
                throw new Exception("the window did not finish: " + string.Join(" | ", Messages));
            if (l_objError != null && !AppDomain.CurrentDomain.IsDefaultAppDomain())
                throw new Exception(l_objError.ToString());
            if (l_objError != null)
                ExceptionDispatchInfo.Capture(l_objError).Throw();
        }

        private static void AnswerMessageBoxes()
        {
            foreach (Form l_objForm in new List<Form>(Application.OpenForms.Cast()))
            {
                if (l_objForm.GetType().Name != "MessageBoxForm")
                    continue;
                foreach (Control l_objButton in l_objForm.Controls)
                {
                    if (l_objButton is Button && l_objButton.Text.Replace("&", "") == Answer)
                    {
                        Messages.Add((string)l_objForm.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(l_objForm));
                        ((Button)l_objButton).PerformClick();
                    }
                }
            }
        }

        /// <summary>The open window of that kind, if any.</summary>
        public static T Open<T>() where T : Form
        {
            foreach (Form l_objForm in new List<Form>(Application.OpenForms.Cast()))
            {
                if (l_objForm is T && l_objForm.Visible)
                    return (T)l_objForm;
            }
            return null;
        }

        private static IEnumerable<Form> Cast(this FormCollection p_objForms)
        {
            foreach (Form l_objForm in p_objForms)
                yield return l_objForm;
        }

        /// <summary>Lets the window handle what is waiting: layout, paint, timers, invokes.</summary>
        public static void Pump(int p_iMilliseconds = 300)
        {
            DateTime l_dtEnd = DateTime.Now.AddMilliseconds(p_iMilliseconds);
            while (DateTime.Now < l_dtEnd)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>The main window, created and shown as Program starts it.</summary>
        public static MailMigrationWizard.MainForm MainWindow()
        {
            MailMigrationWizard.MainForm l_objForm = new MailMigrationWizard.MainForm("DEMO", "100");
            l_objForm.Show();
            Pump();
            return l_objForm;
        }

        /// <summary>Closes the main window without its question.</summary>
        public static void Close(MailMigrationWizard.MainForm p_objForm)
        {
            p_objForm.m_bIsCancel = true;
            p_objForm.Close();
        }

        /// <summary>A control or field of a form, as the user reaches it.</summary>
        public static T Field<T>(object p_objOwner, string p_strName)
        {
            return (T)p_objOwner.GetType().GetField(p_strName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(p_objOwner);
        }

        /// <summary>A setting in the program's configuration file, as the program saved it.</summary>
        public static string Setting(string p_strKey)
        {
            return ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings[p_strKey].Value;
        }

        public static void SetSetting(string p_strKey, string p_strValue)
        {
            Configuration l_objConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            l_objConfig.AppSettings.Settings[p_strKey].Value = p_strValue;
            l_objConfig.Save(ConfigurationSaveMode.Modified);
            ConfigurationManager.RefreshSection("appSettings");
        }
    }
}
