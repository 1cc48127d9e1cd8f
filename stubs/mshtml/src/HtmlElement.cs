/*
 * Stand-in of IE's HTML engine (mshtml): an element of the document that has an id, with its
 * place in the document's HTML, its style and the box it takes on the page.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace mshtml
{
    public delegate void HtmlElementEventHandler(object sender, HtmlElementEventArgs e);

    public class HtmlElementEventArgs : EventArgs
    {
        private Point m_MousePosition;
        private Point m_OffsetMousePosition;
        private MouseButtons m_MouseButtonsPressed;

        public HtmlElementEventArgs(Point mousePosition, Point offsetMousePosition, MouseButtons buttons)
        {
            m_MousePosition = mousePosition;
            m_OffsetMousePosition = offsetMousePosition;
            m_MouseButtonsPressed = buttons;
        }

        public Point MousePosition { get { return m_MousePosition; } }
        public Point OffsetMousePosition { get { return m_OffsetMousePosition; } }
        public MouseButtons MouseButtonsPressed { get { return m_MouseButtonsPressed; } }
    }

    public class HtmlElement : IHTMLElement, IHTMLElement2, IHTMLElement3, IHTMLStyle
    {
        /// <summary>
        /// Size of an element whose style gives none.
        /// </summary>
        public static readonly Size DefaultSize = new Size(100, 22);

        private HtmlDocument m_Document;
        internal HtmlElement m_Parent;
        internal List<HtmlElement> m_Children = new List<HtmlElement>();
        internal Dictionary<string, string> m_Style = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        internal string m_Id;
        internal string m_Caption = string.Empty;
        internal int m_Start;
        internal int m_End;
        internal int m_InnerEnd;
        private string m_ContentEditable = "inherit";

        public event HtmlElementEventHandler Drag;
        public event HtmlElementEventHandler DragEnd;
        public event HtmlElementEventHandler KeyDown;
        public event HtmlElementEventHandler KeyUp;

        internal HtmlElement(HtmlDocument document, string id)
        {
            m_Document = document;
            m_Id = id;
        }

        public string Id { get { return m_Id; } }
        public HtmlElement Parent { get { return m_Parent; } }
        public object DomElement { get { return this; } }
        public string Caption { get { return m_Caption; } }

        /// <summary>
        /// The body's HTML; setting it replaces the whole document.
        /// </summary>
        public string InnerHtml
        {
            // On any element, this reads and writes the whole document, unlike WinForms, where it
            // is that element's own content.
            get { return m_Document.Html; }
            set { m_Document.Html = value; }
        }

        /// <summary>
        /// Does nothing here, while WinForms moves input focus to the element.
        /// </summary>
        public void Focus()
        {
        }

        /// <summary>
        /// Moves an element of the document to the end of this one.
        /// </summary>
        public void AppendChild(HtmlElement element)
        {
            // An element from CreateElement has no HTML here, so appending it adds nothing, unlike
            // WinForms, which adds it as the last child.
            string html = element.outerHTML;
            string doc = m_Document.Html;
            if (element.m_Start > m_InnerEnd)
                doc = doc.Remove(element.m_Start, element.m_End - element.m_Start).Insert(m_InnerEnd, html);
            else
                doc = doc.Insert(m_InnerEnd, html).Remove(element.m_Start, element.m_End - element.m_Start);
            m_Document.Html = doc;
        }

        /// <summary>
        /// The box of the element in the document: its left and top are added to its parent's.
        /// </summary>
        public Rectangle Bounds
        {
            get
            {
                Rectangle parent = m_Parent == null ? Rectangle.Empty : m_Parent.Bounds;
                Size size = new Size(Length("width", parent.Width, DefaultSize.Width), Length("height", parent.Height, DefaultSize.Height));
                return new Rectangle(parent.X + Length("left", 0, 0), parent.Y + Length("top", 0, 0), size.Width, size.Height);
            }
        }

        private int Length(string name, int whole, int missing)
        {
            string value;
            if (!m_Style.TryGetValue(name, out value))
                return m_Parent == null ? 0 : missing;
            value = value.Trim();
            int digits = 0;
            while (digits < value.Length && (char.IsDigit(value[digits]) || value[digits] == '.' || value[digits] == '-'))
                digits++;
            double number;
            if (!double.TryParse(value.Substring(0, digits), NumberStyles.Float, CultureInfo.InvariantCulture, out number))
                return missing;
            return value.EndsWith("%") ? (int)(whole * number / 100) : (int)number;
        }

        internal void SetLength(string name, int value)
        {
            m_Style[name] = value.ToString(CultureInfo.InvariantCulture) + "px";
        }

        #region IHTMLElement

        public IHTMLStyle style { get { return this; } }

        public string outerHTML
        {
            get { return m_Document.Html.Substring(m_Start, m_End - m_Start); }
            set { m_Document.Html = m_Document.Html.Substring(0, m_Start) + value + m_Document.Html.Substring(m_End); }
        }

        #endregion

        #region IHTMLStyle

        object IHTMLStyle.left { get { return Length("left", 0, 0) + "px"; } }
        object IHTMLStyle.top { get { return Length("top", 0, 0) + "px"; } }
        /// <summary>
        /// Gives the computed box in pixels, whereas in mshtml posWidth and posHeight give the
        /// style's width and height in the style's own units.
        /// </summary>
        float IHTMLStyle.posWidth { get { return Bounds.Width; } }
        float IHTMLStyle.posHeight { get { return Bounds.Height; } }

        #endregion

        public object createControlRange()
        {
            return new ControlRange(m_Document, new List<HtmlElement>(new HtmlElement[] { this }));
        }

        /// <summary>
        /// Only stored and never read elsewhere, whereas in mshtml it controls whether the element
        /// can be edited.
        /// </summary>
        public string contentEditable
        {
            get { return m_ContentEditable; }
            set { m_ContentEditable = value; }
        }

        internal void OnDrag(Point offset)
        {
            if (Drag != null)
                Drag(this, new HtmlElementEventArgs(Point.Empty, offset, MouseButtons.Left));
        }

        internal void OnDragEnd()
        {
            if (DragEnd != null)
                DragEnd(this, new HtmlElementEventArgs(Point.Empty, Point.Empty, MouseButtons.Left));
        }

        internal void OnKey(bool down)
        {
            HtmlElementEventHandler handler = down ? KeyDown : KeyUp;
            if (handler != null)
                handler(this, new HtmlElementEventArgs(Point.Empty, Point.Empty, MouseButtons.None));
        }
    }
}
