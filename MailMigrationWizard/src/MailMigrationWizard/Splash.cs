/*
 * Builds a borderless, screen-centered 420×160 window kept off the taskbar, filled by one label
 * showing the product name in bold white 16-point text on steel blue.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MailMigrationWizard
{
    /// <summary>
    /// The product name, shown while the main window starts.
    /// </summary>
    class Splash : Form
    {
        public Splash()
        {
            FormBorderStyle = FormBorderStyle.None;
            StartPosition = FormStartPosition.CenterScreen;
            ShowInTaskbar = false;
            Size = new Size(420, 160);
            BackColor = Color.SteelBlue;
            Controls.Add(new Label { Text = MessageClass.strProdName, Dock = DockStyle.Fill, ForeColor = Color.White,
                                     Font = new Font(FontFamily.GenericSansSerif, 16F, FontStyle.Bold), TextAlign = ContentAlignment.MiddleCenter });
        }
    }
}
