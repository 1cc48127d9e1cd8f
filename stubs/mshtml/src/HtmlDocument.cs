/*
 * Stand-in of IE's HTML engine (mshtml): the document of a page in design mode. It keeps the HTML
 * pasted into its body, finds the elements with an id and their style (left, top, width, height),
 * hit-tests them by position, keeps a control-range selection, lets the mouse move a selected
 * element or resize it by its bottom-right corner, and draws every element as a labelled box.
 * It renders no HTML.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace mshtml
{
    public class HtmlDocument
    {
        private static readonly Regex TagRegex = new Regex(@"<(/?)([a-zA-Z]+)((?:[^>""']|""[^""]*""|'[^']*')*)>");
        private static readonly Regex AttributeRegex = new Regex(@"([\w-]+)\s*=\s*(?:""([^""]*)""|'([^']*)'|([^\s>]+))");
        private static readonly string[] VoidTags = { "input", "img", "br", "hr", "meta", "link" };
        private const int Grip = 6;

        private string m_Html = string.Empty;
        private HtmlElement m_Body;
        private List<HtmlElement> m_Elements = new List<HtmlElement>();
        private HTMLDocument m_DomDocument;
        internal List<HtmlElement> m_Selection = new List<HtmlElement>();
        private HtmlElement m_Dragged = null;
        private bool m_Resizing = false;
        private Point m_DragStart;
        private Rectangle m_DragBounds;

        public event HtmlElementEventHandler MouseDown;
        public event HtmlElementEventHandler MouseUp;
        public event HtmlElementEventHandler MouseMove;
        /// <summary>
        /// Raised when the document or its selection changes, so that its view redraws.
        /// </summary>
        public event EventHandler Changed;

        public HtmlDocument()
        {
            m_DomDocument = new HTMLDocument(this);
            Html = string.Empty;
        }

        public HtmlElement Body { get { return m_Body; } }
        public object DomDocument { get { return m_DomDocument; } }

        internal string Html
        {
            get { return m_Html; }
            set
            {
                m_Html = value ?? string.Empty;
                m_Selection.Clear();
                Parse();
                OnChanged();
            }
        }

        /// <summary>
        /// The tag name is ignored, and the element returned has no id and no place in the HTML,
        /// unlike WinForms, which creates an element of the named tag.
        /// </summary>
        public HtmlElement CreateElement(string tagName)
        {
            return new HtmlElement(this, null);
        }

        public HtmlElement GetElementById(string id)
        {
            return m_Elements.Find(delegate(HtmlElement e) { return e.Id == id; });
        }

        /// <summary>
        /// The innermost element whose box holds the point, or the body.
        /// </summary>
        public HtmlElement GetElementFromPoint(Point point)
        {
            // Only elements with an id can be found here, whereas WinForms returns whatever
            // element lies at the point.
            HtmlElement found = m_Body;
            foreach (HtmlElement element in m_Elements)
                if (element.Bounds.Contains(point) && Depth(element) >= Depth(found))
                    found = element;
            return found;
        }

        private static int Depth(HtmlElement element)
        {
            int depth = 0;
            for (HtmlElement e = element.Parent; e != null; e = e.Parent)
                depth++;
            return depth;
        }

        /// <summary>
        /// Only tags with an id attribute become HtmlElement objects, so other elements cannot be
        /// found, hit-tested or selected, unlike mshtml, which builds an object for every element.
        /// </summary>
        private void Parse()
        {
            m_Elements.Clear();
            m_Body = new HtmlElement(this, null);
            m_Body.m_Start = 0;
            m_Body.m_End = m_Body.m_InnerEnd = m_Html.Length;
            Stack<KeyValuePair<string, HtmlElement>> open = new Stack<KeyValuePair<string, HtmlElement>>();
            HtmlElement current = m_Body;
            foreach (Match tag in TagRegex.Matches(m_Html))
            {
                string name = tag.Groups[2].Value.ToLowerInvariant();
                if (tag.Groups[1].Value == "/")
                {
                    while (open.Count > 0)
                    {
                        KeyValuePair<string, HtmlElement> top = open.Pop();
                        if (top.Value != null)
                        {
                            top.Value.m_InnerEnd = tag.Index;
                            top.Value.m_End = tag.Index + tag.Length;
                            current = top.Value.Parent;
                        }
                        if (top.Key == name)
                            break;
                    }
                    continue;
                }
                Dictionary<string, string> attributes = Attributes(tag.Groups[3].Value);
                HtmlElement element = null;
                string id;
                if (attributes.TryGetValue("id", out id))
                {
                    element = new HtmlElement(this, id);
                    element.m_Parent = current;
                    element.m_Start = tag.Index;
                    element.m_End = element.m_InnerEnd = tag.Index + tag.Length;
                    string style;
                    if (attributes.TryGetValue("style", out style))
                        foreach (string part in style.Split(';'))
                        {
                            int colon = part.IndexOf(':');
                            if (colon > 0)
                                element.m_Style[part.Substring(0, colon).Trim()] = part.Substring(colon + 1).Trim();
                        }
                    current.m_Children.Add(element);
                    m_Elements.Add(element);
                }
                string caption;
                if (current != m_Body && current.m_Caption.Length == 0 && (attributes.TryGetValue("value", out caption) || attributes.TryGetValue("name", out caption)))
                    current.m_Caption = caption;
                if (element != null && attributes.TryGetValue("name", out caption))
                    element.m_Caption = caption;
                bool isVoid = tag.Value.EndsWith("/>") || Array.IndexOf(VoidTags, name) >= 0;
                if (!isVoid)
                {
                    open.Push(new KeyValuePair<string, HtmlElement>(name, element));
                    if (element != null)
                        current = element;
                }
            }
            foreach (HtmlElement element in m_Elements)
                if (element.m_Caption.Length == 0)
                    element.m_Caption = System.Net.WebUtility.HtmlDecode(Regex.Replace(m_Html.Substring(element.m_Start, element.m_End - element.m_Start), "<[^>]*>", " ").Trim());
        }

        private static Dictionary<string, string> Attributes(string text)
        {
            Dictionary<string, string> attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (Match a in AttributeRegex.Matches(text))
                attributes[a.Groups[1].Value] = System.Net.WebUtility.HtmlDecode(a.Groups[2].Success ? a.Groups[2].Value : a.Groups[3].Success ? a.Groups[3].Value : a.Groups[4].Value);
            return attributes;
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        #region Mouse, as design mode handles it

        /// <summary>
        /// A press raises MouseDown; a press on the selected element then starts moving it, or
        /// resizing it when the press is on its bottom-right corner.
        /// </summary>
        public void OnMouseDown(Point point, MouseButtons button)
        {
            if (MouseDown != null)
                MouseDown(this, new HtmlElementEventArgs(point, point, button));
            m_Dragged = null;
            if (button != MouseButtons.Left || m_Selection.Count != 1 || !m_Selection[0].Bounds.Contains(point))
                return;
            m_Dragged = m_Selection[0];
            m_DragStart = point;
            m_DragBounds = m_Dragged.Bounds;
            m_Resizing = point.X >= m_DragBounds.Right - Grip && point.Y >= m_DragBounds.Bottom - Grip;
            m_Dragged.OnDrag(new Point(point.X - m_DragBounds.X, point.Y - m_DragBounds.Y));
        }

        public void OnMouseMove(Point point, MouseButtons button)
        {
            if (m_Dragged != null && button == MouseButtons.Left)
            {
                int dx = point.X - m_DragStart.X, dy = point.Y - m_DragStart.Y;
                Rectangle parent = m_Dragged.Parent == null ? Rectangle.Empty : m_Dragged.Parent.Bounds;
                if (m_Resizing)
                {
                    m_Dragged.SetLength("width", Math.Max(Grip, m_DragBounds.Width + dx));
                    m_Dragged.SetLength("height", Math.Max(Grip, m_DragBounds.Height + dy));
                }
                else
                {
                    m_Dragged.SetLength("left", m_DragBounds.X - parent.X + dx);
                    m_Dragged.SetLength("top", m_DragBounds.Y - parent.Y + dy);
                }
                OnChanged();
            }
            if (MouseMove != null)
                MouseMove(this, new HtmlElementEventArgs(point, point, button));
        }

        public void OnMouseUp(Point point, MouseButtons button)
        {
            HtmlElement dragged = m_Dragged;
            m_Dragged = null;
            if (dragged != null)
                dragged.OnDragEnd();
            if (MouseUp != null)
                MouseUp(this, new HtmlElementEventArgs(point, point, button));
        }

        public void OnKey(bool down)
        {
            if (m_Selection.Count == 1)
                m_Selection[0].OnKey(down);
        }

        #endregion

        /// <summary>
        /// Draws each element as a box with its caption, the selected ones with a grip on their
        /// bottom-right corner.
        /// </summary>
        public void Draw(Graphics g, Font font)
        {
            foreach (HtmlElement element in m_Elements)
            {
                Rectangle r = element.Bounds;
                string color;
                Color back = Color.White;
                if (element.m_Style.TryGetValue("background-color", out color))
                    try { back = ColorTranslator.FromHtml(color); } catch (Exception) { }
                if (back.A > 0 && !back.IsEmpty)
                    using (Brush brush = new SolidBrush(back))
                        g.FillRectangle(brush, r);
                bool selected = m_Selection.Contains(element);
                using (Pen pen = new Pen(selected ? Color.Blue : Color.Gray, selected ? 2 : 1))
                    g.DrawRectangle(pen, r);
                if (element.Parent != m_Body)
                    g.DrawString(element.Caption, font, Brushes.Black, new RectangleF(r.X + 2, r.Y + 2, r.Width - 4, r.Height - 4));
                if (selected)
                    g.FillRectangle(Brushes.Blue, r.Right - Grip, r.Bottom - Grip, Grip, Grip);
            }
        }
    }
}
