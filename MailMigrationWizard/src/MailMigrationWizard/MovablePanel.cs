/*
 * A Panel that drags its parent form. Pressing the left button records the grab point, each mouse
 * move shifts the form by the pointer's offset from that point, and releasing the button ends the
 * drag.
 */
using System.Drawing;
using System.Windows.Forms;

namespace MailMigrationWizard
{
    /// <summary>
    /// A panel that, when Movable, moves its window as the user drags it (the header of a borderless dialog).
    /// </summary>
    public class MovablePanel : Panel
    {
        public enum MyEnum
        {
            Default
        }

        private Point m_objDragStart;
        private bool m_bDragging;

        public bool DoubleBuffer
        {
            get { return DoubleBuffered; }
            set { DoubleBuffered = value; }
        }

        public bool IsCurledEdge { get; set; }
        public bool Movable { get; set; }
        public MyEnum PanelBorderColor { get; set; }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            m_bDragging = Movable && e.Button == MouseButtons.Left;
            m_objDragStart = e.Location;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Form l_objForm = FindForm();
            // Example: grabbed at (10,5) with the pointer now at (25,5), the form moves 15 pixels
            // right. That carries the panel under the pointer, so the next offset is measured from
            // (10,5) again.
            if (m_bDragging && l_objForm != null)
                l_objForm.Location = new Point(l_objForm.Left + e.X - m_objDragStart.X, l_objForm.Top + e.Y - m_objDragStart.Y);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            m_bDragging = false;
        }
    }
}
