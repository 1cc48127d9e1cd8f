/*
 * A designer box that the mouse selects, moves and resizes inside a border rectangle. A press
 * selects it; dragging moves it, or resizes it from the grip at its lower right corner; the
 * Delete key asks its owner to delete it. A selected box draws its outline and grip.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PortalBuilder.IDEControls
{
    public class Resizable : UserControl
    {
        /// <summary>
        /// Side of the square grip in pixels; the box never shrinks below two grips, 12 by 12.
        /// </summary>
        private const int GripSize = 6;
        private bool m_IsSelected = false;
        /// <summary>
        /// Screen point of the left press; screen coordinates stay put while the box moves, unlike
        /// its client coordinates.
        /// </summary>
        private Point m_MouseDown = Point.Empty;
        /// <summary>
        /// Bounds at the press; each move adds the whole offset since the press to these, not to
        /// the last move's result.
        /// </summary>
        private Rectangle m_BoundsAtMouseDown = Rectangle.Empty;
        /// <summary>
        /// Picked at the press and held until release, so a resize that starts at the grip goes on
        /// even after the cursor leaves it.
        /// </summary>
        private bool m_Resizing = false;
        private bool m_Dragging = false;

        /// <summary>
        /// The rectangle in the parent's coordinates the box must stay in; empty means no limit.
        /// </summary>
        protected Rectangle m_RectBorder = Rectangle.Empty;

        public event EventHandler OnControlSelected;
        public event EventHandler OnControlDelete;

        public Resizable()
        {
            // Lets the box take focus, so the press in OnMouseDown can focus it and Delete reaches
            // OnKeyDown.
            SetStyle(ControlStyles.Selectable, true);
        }

        public bool IsSelected
        {
            get { return m_IsSelected; }
        }

        public void SelectControl()
        {
            m_IsSelected = true;
            Invalidate();
        }

        public void DeselectControl()
        {
            m_IsSelected = false;
            Invalidate();
        }

        public void SetBorders(Rectangle border)
        {
            m_RectBorder = border;
        }

        /// <summary>
        /// Moves the box to the location, pushed back inside the border where it would cross it.
        /// </summary>
        public void MoveWithinBorders(Point location)
        {
            if (m_RectBorder != Rectangle.Empty)
            {
                // Border from 0 to 200, box 50 wide: X 180 becomes min(180, 150) = 150, X -10
                // becomes 0; a box wider than the border ends at its Left.
                location.X = Math.Max(m_RectBorder.Left, Math.Min(location.X, m_RectBorder.Right - Width));
                location.Y = Math.Max(m_RectBorder.Top, Math.Min(location.Y, m_RectBorder.Bottom - Height));
            }
            Location = location;
        }

        private void ResizeWithinBorders(Size size)
        {
            if (m_RectBorder != Rectangle.Empty)
            {
                // Only right and bottom are capped, from the current Left and Top: Left 120 with
                // border Right 200 allows width 80.
                size.Width = Math.Min(size.Width, m_RectBorder.Right - Left);
                size.Height = Math.Min(size.Height, m_RectBorder.Bottom - Top);
            }
            // The two-grip floor is applied last, so it holds even where the border leaves less
            // room.
            Size = new Size(Math.Max(size.Width, GripSize * 2), Math.Max(size.Height, GripSize * 2));
        }

        private bool InGrip(Point point)
        {
            // True for the lower right GripSize square of the client area, e.g. from (44, 34) on
            // in a 50 by 40 box.
            return point.X >= Width - GripSize && point.Y >= Height - GripSize;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Focus();
            // Selection and its event come on any button; only a left press starts a move or
            // resize.
            SelectControl();
            if (OnControlSelected != null)
                OnControlSelected(this, EventArgs.Empty);
            if (e.Button == MouseButtons.Left)
            {
                m_Dragging = true;
                m_Resizing = InGrip(e.Location);
                m_MouseDown = PointToScreen(e.Location);
                m_BoundsAtMouseDown = Bounds;
            }
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            Cursor = m_Resizing || InGrip(e.Location) ? Cursors.SizeNWSE : Cursors.SizeAll;
            if (!m_Dragging)
                return;
            // Press at (100,100), now (130,90), bounds at press (10,10,50,40): a move goes to
            // (40,0), a resize to 80 by 30.
            Point screen = PointToScreen(e.Location);
            int dx = screen.X - m_MouseDown.X;
            int dy = screen.Y - m_MouseDown.Y;
            if (m_Resizing)
                ResizeWithinBorders(new Size(m_BoundsAtMouseDown.Width + dx, m_BoundsAtMouseDown.Height + dy));
            else
                MoveWithinBorders(new Point(m_BoundsAtMouseDown.X + dx, m_BoundsAtMouseDown.Y + dy));
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // Release ends both modes; the next press chooses move or resize anew.
            m_Dragging = false;
            m_Resizing = false;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // The box only raises the event; removing it is up to the handler.
            if (e.KeyCode == Keys.Delete && OnControlDelete != null)
                OnControlDelete(this, EventArgs.Empty);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_IsSelected)
            {
                e.Graphics.ResetTransform();
                // Width - 1 and Height - 1 keep the dotted outline's right and bottom edges inside
                // the client area, as DrawRectangle draws one pixel past the given size.
                using (Pen pen = new Pen(Color.Black) { DashStyle = System.Drawing.Drawing2D.DashStyle.Dot })
                    e.Graphics.DrawRectangle(pen, 0, 0, Width - 1, Height - 1);
                // Filled at the same square InGrip tests, so the drawn grip is where a press
                // starts a resize.
                e.Graphics.FillRectangle(Brushes.Black, Width - GripSize, Height - GripSize, GripSize, GripSize);
            }
        }
    }
}
