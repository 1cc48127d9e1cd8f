using System;
using System.Collections.Generic;
using System.Drawing;
using PortalBuilder.Base.Inercept;
using PortalBuilder.Model;

namespace obleRix.Diagram
{
    /// <summary>The elements of a diagram, its selection, zoom and current tool.</summary>
    public class Document
    {
        public delegate void ElementSelectionEventHandler(object sender, ElementSelectionEventArgs e);

        private ElementCollection m_Elements;
        private List<BaseElement> m_Selection = new List<BaseElement>();
        private float m_Zoom = 1f;
        private DesignerAction m_Action = DesignerAction.Select;
        private ElementType m_ElementType = ElementType.Rectangle;
        private LinkType m_LinkType = LinkType.AngleLink;
        private PropertyChangedHandler m_ElementHandler;

        public event ElementSelectionEventHandler ElementSelection;
        public event EventHandler ElementPropertyChanged;
        public event EventHandler AppearancePropertyChanged;
        public event EventHandler PropertyChanged;
        public event OnElementDeleteEventHandler OnElementDelete;

        /// <summary>Raised whenever the diagram needs repainting.</summary>
        internal event EventHandler Changed;

        public Document()
        {
            m_Elements = new ElementCollection(this);
            m_ElementHandler = new PropertyChangedHandler(Element_PropertyChanged);
        }

        public ElementCollection Elements { get { return m_Elements; } }

        /// <summary>A copy of the selection.</summary>
        public BaseElement[] SelectedElements { get { return m_Selection.ToArray(); } }

        public float Zoom
        {
            get { return m_Zoom; }
            set
            {
                if (value <= 0 || value == m_Zoom)
                    return;
                m_Zoom = value;
                if (PropertyChanged != null)
                    PropertyChanged(this, EventArgs.Empty);
                OnChanged();
            }
        }

        public DesignerAction Action { get { return m_Action; } set { m_Action = value; } }

        public ElementType ElementType { get { return m_ElementType; } set { m_ElementType = value; } }

        public LinkType LinkType { get { return m_LinkType; } set { m_LinkType = value; } }

        public void AddElement(BaseElement el)
        {
            m_Elements.Add(el);
            OnChanged();
        }

        public BaseLinkElement AddLink(ConnectorElement c1, ConnectorElement c2, LinkType type, IBaseModel designerModel)
        {
            BaseLinkElement link;
            if (type == LinkType.StraightLink)
                link = new StraightLinkElement(c1, c2);
            else
                link = new RightAngleLinkElement(c1, c2);
            link.DesignerModel = designerModel;
            link.StartNode = c1.ParentElement;
            link.EndNode = c2.ParentElement;
            m_Elements.Add(link);
            OnChanged();
            return link;
        }

        /// <summary>Removes the element, and first the links of a node; raises OnElementDelete.</summary>
        public void DeleteElement(BaseElement el)
        {
            if (el == null || !m_Elements.Contains(el))
                return;
            NodeElement node = el as NodeElement;
            if (node != null)
            {
                foreach (BaseElement other in m_Elements.ToArray())
                {
                    BaseLinkElement link = other as BaseLinkElement;
                    if (link != null && link.IsAttachedTo(node))
                        DeleteElement(link);
                }
            }
            m_Elements.Remove(el);
            m_Selection.Remove(el);
            if (OnElementDelete != null)
                OnElementDelete(this, new ElementEventArgs(el));
            Detach(el);
            OnChanged();
        }

        public void ClearSelection()
        {
            m_Selection.Clear();
            RaiseSelection();
        }

        public void SelectElement(BaseElement el)
        {
            if (el != null && m_Elements.Contains(el) && !m_Selection.Contains(el))
                m_Selection.Add(el);
            RaiseSelection();
        }

        internal bool IsSelected(BaseElement el)
        {
            return m_Selection.Contains(el);
        }

        /// <summary>Replaces the selection and raises ElementSelection once.</summary>
        internal void SetSelection(IEnumerable<BaseElement> elements)
        {
            m_Selection.Clear();
            foreach (BaseElement el in elements)
                if (m_Elements.Contains(el) && !m_Selection.Contains(el))
                    m_Selection.Add(el);
            RaiseSelection();
        }

        /// <summary>The topmost element at p: nodes over links, later over earlier.</summary>
        internal BaseElement HitTest(Point p)
        {
            for (int i = m_Elements.Count - 1; i >= 0; i--)
                if (m_Elements[i] is NodeElement && m_Elements[i].HitTest(p))
                    return m_Elements[i];
            for (int i = m_Elements.Count - 1; i >= 0; i--)
                if (m_Elements[i] is BaseLinkElement && m_Elements[i].HitTest(p))
                    return m_Elements[i];
            return null;
        }

        internal void Paint(Graphics g)
        {
            foreach (BaseElement el in m_Elements)
                if (el is BaseLinkElement)
                    el.Paint(g);
            foreach (BaseElement el in m_Elements)
                if (!(el is BaseLinkElement))
                    el.Paint(g);
            foreach (BaseElement el in m_Selection)
                el.PaintSelection(g);
        }

        /// <summary>The extent of all elements, in document coordinates.</summary>
        internal Rectangle GetExtent()
        {
            Rectangle r = Rectangle.Empty;
            foreach (BaseElement el in m_Elements)
                r = r.IsEmpty ? el.Bounds : Rectangle.Union(r, el.Bounds);
            return r;
        }

        /// <summary>Empties the document without delete events.</summary>
        internal void Clear()
        {
            foreach (BaseElement el in m_Elements.ToArray())
                Detach(el);
            m_Elements.Clear();
            m_Selection.Clear();
            OnChanged();
        }

        internal void SetZoomSilent(float zoom)
        {
            if (zoom > 0)
                m_Zoom = zoom;
            OnChanged();
        }

        internal void RaiseAppearancePropertyChanged()
        {
            if (AppearancePropertyChanged != null)
                AppearancePropertyChanged(this, EventArgs.Empty);
        }

        internal void OnElementAdded(BaseElement el)
        {
            el.PropertyChanged -= m_ElementHandler;
            el.PropertyChanged += m_ElementHandler;
            el.m_Owner = this;
            OnChanged();
        }

        internal void OnChanged()
        {
            if (Changed != null)
                Changed(this, EventArgs.Empty);
        }

        private void Detach(BaseElement el)
        {
            el.PropertyChanged -= m_ElementHandler;
            if (el.m_Owner == this)
                el.m_Owner = null;
        }

        private void RaiseSelection()
        {
            OnChanged();
            if (ElementSelection != null)
            {
                ElementCollection copy = new ElementCollection(null);
                foreach (BaseElement el in m_Selection)
                    copy.Add(el);
                ElementSelection(this, new ElementSelectionEventArgs(copy));
            }
        }

        private void Element_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            OnChanged();
            if (ElementPropertyChanged != null)
                ElementPropertyChanged(this, EventArgs.Empty);
        }
    }
}
