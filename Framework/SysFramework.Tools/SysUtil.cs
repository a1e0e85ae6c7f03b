/*
 * Wraps MessageBox for the product's alerts and runs a prerequisite check on this machine. The
 * ShowAlert overloads all end in the four-argument one, which maps the product's Choice and
 * IconType values to Windows Forms buttons and icons; ShowAboutUs and CheckPrerequisite build
 * their text and show it the same way. CheckPrerequisite runs each probe a Requisite asks for,
 * collects one report line per probe through Report, and then decides whether to show the report.
 */
using System;
using System.IO;
using System.Net;
using System.Net.NetworkInformation;
using System.Text;
using System.Windows.Forms;

namespace SysFramework.Tools
{
    public enum Choice
    {
        OK,
        YesNo
    }

    public enum IconType
    {
        Information,
        Warning,
        Error,
        Question
    }

    /// <summary>
    /// What a product needs on this machine; each flag asks CheckPrerequisite to check one thing.
    /// </summary>
    public class Requisite
    {
        public bool AccessToFileSystem;
        public bool GoogleApps;
        public bool InternetConnection;
        public string CompanyName;
        public string ProductName;
    }

    /// <summary>
    /// The product's message boxes and its prerequisite check.
    /// </summary>
    public static class SysUtil
    {
        public static DialogResult ShowAlert(string p_strTitle, string p_strMessage)
        {
            // Uses a single OK button and the information icon.
            return ShowAlert(p_strTitle, p_strMessage, Choice.OK, IconType.Information);
        }

        /// <returns>The button the user chose.</returns>
        public static DialogResult ShowAlert(string p_strTitle, string p_strMessage, Choice p_objChoice, IconType p_objIcon)
        {
            // Error, Warning and Question map one to one; Information and any other value fall
            // back to the information icon.
            MessageBoxIcon l_objIcon = p_objIcon == IconType.Error ? MessageBoxIcon.Error
                                     : p_objIcon == IconType.Warning ? MessageBoxIcon.Warning
                                     : p_objIcon == IconType.Question ? MessageBoxIcon.Question : MessageBoxIcon.Information;
            return MessageBox.Show(p_strMessage, p_strTitle, p_objChoice == Choice.YesNo ? MessageBoxButtons.YesNo : MessageBoxButtons.OK, l_objIcon);
        }

        public static DialogResult ShowAlert(string p_strCompany, string p_strTitle, string p_strMessage, Choice p_objChoice, IconType p_objIcon)
        {
            // Company and title are joined with no separator, so "X" and "Y" give the caption
            // "XY".
            return ShowAlert(p_strCompany + p_strTitle, p_strMessage, p_objChoice, p_objIcon);
        }

        public static void ShowAboutUs(string p_strCompany, string p_strTitle, string p_strVersion, string p_strUrl)
        {
            ShowAlert("About " + p_strTitle, p_strTitle + Environment.NewLine + "Version " + p_strVersion + Environment.NewLine
                      + p_strCompany + Environment.NewLine + p_strUrl);
        }

        /// <summary>
        /// Checks each thing the requisite asks for and shows the outcome; with p_bCheckOnce the outcome is
        /// shown only when something is missing.
        /// </summary>
        /// <returns>true when everything asked for is there.</returns>
        public static bool CheckPrerequisite(Requisite p_objRequisite, bool p_bCheckOnce)
        {
            StringBuilder l_objReport = new StringBuilder();
            // Combined with &= rather than &&, so every requested probe still runs and is reported
            // after one fails.
            bool l_bAll = true;
            if (p_objRequisite.AccessToFileSystem)
                l_bAll &= Report(l_objReport, "Access to the file system", CanWriteProgramFolder());
            // GetIsNetworkAvailable tells whether any network interface is up, not whether the
            // internet can be reached.
            if (p_objRequisite.InternetConnection)
                l_bAll &= Report(l_objReport, "Internet connection", NetworkInterface.GetIsNetworkAvailable());
            if (p_objRequisite.GoogleApps)
                l_bAll &= Report(l_objReport, "Google Apps reachable", Resolves("www.google.com"));
            // Shown whenever something is missing, and on success too when p_bCheckOnce is false.
            // With no flags set the report is empty and the result is true, so an empty box
            // appears only when p_bCheckOnce is false.
            if (!l_bAll || !p_bCheckOnce)
                ShowAlert(p_objRequisite.CompanyName + p_objRequisite.ProductName, l_objReport.ToString(), Choice.OK, l_bAll ? IconType.Information : IconType.Warning);
            return l_bAll;
        }

        /// <summary>
        /// Adds one "name: OK" or "name: missing" line and passes the flag through, so the caller
        /// can fold it into its result.
        /// </summary>
        private static bool Report(StringBuilder p_objReport, string p_strName, bool p_bPresent)
        {
            p_objReport.AppendLine(p_strName + ": " + (p_bPresent ? "OK" : "missing"));
            return p_bPresent;
        }

        private static bool CanWriteProgramFolder()
        {
            try
            {
                // A GUID name keeps the probe from hitting an existing file; writing and then
                // deleting it proves create and delete rights in the program folder.
                string l_strProbe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, Guid.NewGuid() + ".tmp");
                File.WriteAllText(l_strProbe, "");
                File.Delete(l_strProbe);
                return true;
            }
            catch (Exception)
            {
                // Any failure counts as no access, including a delete that fails after the write
                // succeeded.
                return false;
            }
        }

        private static bool Resolves(string p_strHost)
        {
            try
            {
                // Success means the name resolved to at least one address; lookup errors, such as
                // an unknown host or no network, give false.
                return Dns.GetHostEntry(p_strHost).AddressList.Length > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }
    }
}
