/*
 * The page designer's canvas. It shows the design-mode document of the mshtml stand-in (IE's HTML
 * engine isn't here): the document's elements are drawn as boxes, and the mouse and keys of the
 * canvas go to the document as design mode takes them. Drag and drop positions are handed on in
 * the document's coordinates, and the browser's own context menu is replaced by
 * ContextMenuShowEvent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace PageDesigner
{
    /// <summary>
    /// Receives the point of the requested context menu, already converted to this control's client
    /// coordinates.
    /// </summary>
    public delegate void ShowContextMenuHandler(object sender, CShowContextMenuArgs args);

    public class CShowContextMenuArgs : EventArgs
    {
        private Point m_Location;

        public CShowContextMenuArgs(Point location)
        {
            m_Location = location;
        }

        public Point Location
        {
            get { return m_Location; }
        }
    }

    /// <summary>
    /// Painting and input reach the document only after Navigate has created one. Until then the
    /// canvas paints only its white background.
    /// </summary>
    public class WebBrowserEx : Control
    {
        private const int WM_CONTEXTMENU = 0x007B;
        private mshtml.HtmlDocument m_Document = null;

        public event ShowContextMenuHandler ContextMenuShowEvent;

        public WebBrowserEx()
        {
            // Selectable lets a click give the control focus, so key events arrive here. The paint
            // styles draw everything in OnPaint through a back buffer, which avoids flicker on
            // every document change.
            SetStyle(ControlStyles.Selectable | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            BackColor = Color.White;
        }

        public bool AllowWebBrowserDrop
        {
            get { return AllowDrop; }
            set { AllowDrop = value; }
        }

        public bool IsWebBrowserContextMenuEnabled { get; set; }

        public bool WebBrowserShortcutsEnabled { get; set; }

        public mshtml.HtmlDocument Document
        {
            get { return m_Document; }
        }

        /// <summary>
        /// Every address opens a new blank document.
        /// </summary>
        public void Navigate(string url)
        {
            // The old document's handler is removed first, so a replaced document can no longer
            // repaint this canvas.
            if (m_Document != null)
                m_Document.Changed -= new EventHandler(m_Document_Changed);
            m_Document = new mshtml.HtmlDocument();
            m_Document.Changed += new EventHandler(m_Document_Changed);
            Invalidate();
        }

        /// <summary>
        /// This has the same effect as setting AllowWebBrowserDrop to true.
        /// </summary>
        public void RegisterDragDrop()
        {
            AllowDrop = true;
        }

        /// <summary>
        /// Invalidate only marks the control for repainting, so several changes before the next
        /// paint give a single redraw.
        /// </summary>
        private void m_Document_Changed(object sender, EventArgs e)
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (m_Document != null)
                m_Document.Draw(e.Graphics, Font);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Focus is taken before anything else so that the following key events come to this
            // control.
            Focus();
            base.OnMouseDown(e);
            if (m_Document != null)
                m_Document.OnMouseDown(e.Location, e.Button);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (m_Document != null)
                m_Document.OnMouseMove(e.Location, e.Button);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (m_Document != null)
                m_Document.OnMouseUp(e.Location, e.Button);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // The document is told only whether a key went down or up. Which key it was is not
            // passed on.
            if (m_Document != null)
                m_Document.OnKey(true);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
            if (m_Document != null)
                m_Document.OnKey(false);
        }

        /// <summary>
        /// Returning true for every key keeps arrows, Tab and Enter here instead of letting the
        /// form use them for navigation.
        /// </summary>
        protected override bool IsInputKey(Keys keyData)
        {
            return true;
        }

        protected override void OnDragOver(DragEventArgs e)
        {
            DragEventArgs args = ToDocument(e);
            base.OnDragOver(args);
            // Handlers set Effect on the converted copy, so it is copied back to the original
            // arguments to decide the drag cursor.
            e.Effect = args.Effect;
        }

        protected override void OnDragDrop(DragEventArgs e)
        {
            base.OnDragDrop(ToDocument(e));
        }

        private DragEventArgs ToDocument(DragEventArgs e)
        {
            // Drag arguments carry screen coordinates. For example, with the control's client
            // origin at screen (100, 50), a drop at (130, 80) becomes (30, 30).
            Point p = PointToClient(new Point(e.X, e.Y));
            return new DragEventArgs(e.Data, e.KeyState, p.X, p.Y, e.AllowedEffect, e.Effect);
        }

        protected override void WndProc(ref Message m)
        {
            // The menu position comes from the current cursor, not from the message. The message
            // never reaches base.WndProc, so with no subscriber no menu appears.
            if (m.Msg == WM_CONTEXTMENU)
            {
                if (ContextMenuShowEvent != null)
                    ContextMenuShowEvent(this, new CShowContextMenuArgs(PointToClient(Cursor.Position)));
                return;
            }
            base.WndProc(ref m);
        }
    }
}
