using System.Drawing;
using System.Windows.Forms;

namespace MailMigrationWizard
{
    /// <summary>
    /// A text box that shows its Cue in grey while it is empty and not focused.
    /// </summary>
    public class CueTextBox : TextBox
    {
        private string m_strCue;

        public string Cue
        {
            get { return m_strCue; }
            set { m_strCue = value; Invalidate(); }
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            const int WM_PAINT = 0x000F;
            if (m.Msg == WM_PAINT && TextLength == 0 && !Focused && !string.IsNullOrEmpty(m_strCue))
            {
                using (Graphics l_objGraphics = CreateGraphics())
                {
                    TextRenderer.DrawText(l_objGraphics, m_strCue, Font, ClientRectangle, SystemColors.GrayText, BackColor, TextFormatFlags.Left);
                }
            }
        }
    }
}
