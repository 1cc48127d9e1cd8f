using System;
using System.Windows.Forms;

namespace obleRix.Diagram
{
    /// <summary>What a mouse click on the designer does.</summary>
    public enum DesignerAction { Select, AddElement, Connect, Delete }

    /// <summary>The kind of node the AddElement action draws.</summary>
    public enum ElementType { Rectangle, Comment }

    /// <summary>The kind of link the Connect action draws.</summary>
    public enum LinkType { AngleLink, StraightLink }

    public delegate void OnElementDeleteEventHandler(object source, ElementEventArgs e);

    /// <summary>Carries one element.</summary>
    public class ElementEventArgs : EventArgs
    {
        private BaseElement m_Element;

        public ElementEventArgs(BaseElement element) { m_Element = element; }

        public BaseElement Element { get { return m_Element; } }
    }

    /// <summary>A mouse event over an element, in control client coordinates.</summary>
    public class ElementMouseEventArgs : EventArgs
    {
        private BaseElement m_Element;
        private MouseButtons m_MouseButton;
        private int m_X;
        private int m_Y;

        public ElementMouseEventArgs(BaseElement element, MouseButtons button, int x, int y)
        {
            m_Element = element;
            m_MouseButton = button;
            m_X = x;
            m_Y = y;
        }

        public BaseElement Element { get { return m_Element; } }
        public MouseButtons MouseButton { get { return m_MouseButton; } }
        public int X { get { return m_X; } }
        public int Y { get { return m_Y; } }
    }

    /// <summary>The selection after it changed.</summary>
    public class ElementSelectionEventArgs : EventArgs
    {
        private ElementCollection m_Elements;

        public ElementSelectionEventArgs(ElementCollection elements) { m_Elements = elements; }

        public ElementCollection Elements { get { return m_Elements; } }
    }
}
