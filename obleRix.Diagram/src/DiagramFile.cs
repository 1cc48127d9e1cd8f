using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Xml;

namespace obleRix.Diagram
{
    /// <summary>Writes a document to XML and reads it back: nodes first, then links by node index.</summary>
    internal static class DiagramFile
    {
        public static void Save(Document doc, string file)
        {
            XmlDocument xml = new XmlDocument();
            XmlElement root = xml.CreateElement("Diagram");
            root.SetAttribute("Zoom", Str(doc.Zoom));
            xml.AppendChild(root);

            List<NodeElement> nodes = new List<NodeElement>();
            foreach (BaseElement el in doc.Elements)
            {
                NodeElement node = el as NodeElement;
                if (node == null)
                    continue;
                XmlElement e = Add(root, node is CommentBoxElement ? "CommentBox" : "RectangleNode", node);
                e.SetAttribute("X", Str(node.Location.X));
                e.SetAttribute("Y", Str(node.Location.Y));
                e.SetAttribute("Width", Str(node.Size.Width));
                e.SetAttribute("Height", Str(node.Size.Height));
                if (node is CommentBoxElement)
                    e.SetAttribute("Text", ((CommentBoxElement)node).Text);
                nodes.Add(node);
            }
            foreach (BaseElement el in doc.Elements)
            {
                BaseLinkElement link = el as BaseLinkElement;
                if (link == null)
                    continue;
                int start = nodes.IndexOf(link.Connector1.ParentElement);
                int end = nodes.IndexOf(link.Connector2.ParentElement);
                if (start < 0 || end < 0)
                    continue;
                XmlElement e = Add(root, link is StraightLinkElement ? "StraightLink" : "AngleLink", link);
                e.SetAttribute("Start", Str(start));
                e.SetAttribute("End", Str(end));
                e.SetAttribute("StartConnector", Str(link.Connector1.Index));
                e.SetAttribute("EndConnector", Str(link.Connector2.Index));
            }
            xml.Save(file);
        }

        public static void Open(Document doc, string file)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(file);
            XmlElement root = xml.DocumentElement;
            doc.Clear();
            if (root == null)
                return;
            if (root.HasAttribute("Zoom"))
                doc.SetZoomSilent(float.Parse(root.GetAttribute("Zoom"), CultureInfo.InvariantCulture));

            List<NodeElement> nodes = new List<NodeElement>();
            foreach (XmlElement e in root.SelectNodes("Element"))
            {
                string type = e.GetAttribute("Type");
                if (type != "RectangleNode" && type != "CommentBox")
                    continue;
                Rectangle r = new Rectangle(Int(e, "X"), Int(e, "Y"), Int(e, "Width"), Int(e, "Height"));
                NodeElement node;
                if (type == "CommentBox")
                {
                    CommentBoxElement comment = new CommentBoxElement(r);
                    comment.Text = e.GetAttribute("Text");
                    node = comment;
                }
                else
                    node = new RectangleNode(r);
                node.m_ModelUMID = e.GetAttribute("UMID");
                nodes.Add(node);
                doc.Elements.Add(node);
            }
            foreach (XmlElement e in root.SelectNodes("Element"))
            {
                string type = e.GetAttribute("Type");
                if (type != "StraightLink" && type != "AngleLink")
                    continue;
                int start = Int(e, "Start"), end = Int(e, "End");
                int c1 = Int(e, "StartConnector"), c2 = Int(e, "EndConnector");
                if (start < 0 || start >= nodes.Count || end < 0 || end >= nodes.Count
                    || c1 < 0 || c1 > 3 || c2 < 0 || c2 > 3)
                    continue;
                BaseLinkElement link = doc.AddLink(nodes[start].Connectors[c1], nodes[end].Connectors[c2],
                    type == "StraightLink" ? LinkType.StraightLink : LinkType.AngleLink, null);
                link.m_ModelUMID = e.GetAttribute("UMID");
            }
        }

        private static XmlElement Add(XmlElement root, string type, BaseElement el)
        {
            XmlElement e = root.OwnerDocument.CreateElement("Element");
            e.SetAttribute("Type", type);
            e.SetAttribute("UMID", el.DesignerModelUMID ?? "");
            root.AppendChild(e);
            return e;
        }

        private static string Str(IFormattable value)
        {
            return value.ToString(null, CultureInfo.InvariantCulture);
        }

        private static int Int(XmlElement e, string name)
        {
            int value;
            return int.TryParse(e.GetAttribute(name), NumberStyles.Integer, CultureInfo.InvariantCulture, out value) ? value : 0;
        }
    }
}
