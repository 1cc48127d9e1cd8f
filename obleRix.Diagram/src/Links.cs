using System;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace obleRix.Diagram
{
    /// <summary>A link from one node connector to another, with an arrow at Connector2.</summary>
    public abstract class BaseLinkElement : BaseElement
    {
        private ConnectorElement m_Connector1;
        private ConnectorElement m_Connector2;
        private LinkType m_LinkType;
        private NodeElement m_StartNode;
        private NodeElement m_EndNode;

        protected BaseLinkElement(ConnectorElement c1, ConnectorElement c2, LinkType type)
        {
            if (c1 == null || c2 == null)
                throw new ArgumentNullException(c1 == null ? "c1" : "c2");
            m_Connector1 = c1;
            m_Connector2 = c2;
            m_LinkType = type;
            m_StartNode = c1.ParentElement;
            m_EndNode = c2.ParentElement;
        }

        public ConnectorElement Connector1 { get { return m_Connector1; } }
        public ConnectorElement Connector2 { get { return m_Connector2; } }
        public LinkType TypeOfLink { get { return m_LinkType; } }

        public NodeElement StartNode { get { return m_StartNode; } set { m_StartNode = value; } }

        public NodeElement EndNode { get { return m_EndNode; } set { m_EndNode = value; } }

        /// <summary>Links take their place from their connectors; setting it does nothing.</summary>
        public override Point Location { get { return Bounds.Location; } set { } }

        public override Size Size { get { return Bounds.Size; } set { } }

        /// <summary>The polyline from Connector1 to Connector2.</summary>
        internal abstract Point[] GetPoints();

        internal override Rectangle Bounds
        {
            get
            {
                Point[] pts = GetPoints();
                int x1 = int.MaxValue, y1 = int.MaxValue, x2 = int.MinValue, y2 = int.MinValue;
                foreach (Point p in pts)
                {
                    x1 = Math.Min(x1, p.X); y1 = Math.Min(y1, p.Y);
                    x2 = Math.Max(x2, p.X); y2 = Math.Max(y2, p.Y);
                }
                return new Rectangle(x1, y1, x2 - x1, y2 - y1);
            }
        }

        internal bool IsAttachedTo(NodeElement node)
        {
            return m_StartNode == node || m_EndNode == node
                || m_Connector1.ParentElement == node || m_Connector2.ParentElement == node;
        }

        internal override bool HitTest(Point p)
        {
            Point[] pts = GetPoints();
            for (int i = 0; i < pts.Length - 1; i++)
                if (Distance(p, pts[i], pts[i + 1]) <= 4.0)
                    return true;
            return false;
        }

        private static double Distance(Point p, Point a, Point b)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double len = dx * dx + dy * dy;
            double t = len == 0 ? 0 : ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len;
            t = Math.Max(0, Math.Min(1, t));
            double x = a.X + t * dx - p.X, y = a.Y + t * dy - p.Y;
            return Math.Sqrt(x * x + y * y);
        }

        internal override void Paint(Graphics g)
        {
            Point[] pts = GetPoints();
            using (Pen pen = new Pen(Color.DimGray, 1.5f))
                g.DrawLines(pen, pts);
            DrawArrow(g, pts);
            if (DesignerModel != null && !string.IsNullOrEmpty(DesignerModel.ModelName))
            {
                PointF mid = MidPoint(pts);
                SizeF size = g.MeasureString(DesignerModel.ModelName, DefaultFont);
                RectangleF r = new RectangleF(mid.X - size.Width / 2, mid.Y - size.Height / 2, size.Width, size.Height);
                g.FillRectangle(Brushes.White, r);
                g.DrawString(DesignerModel.ModelName, DefaultFont, Brushes.Black, r);
            }
        }

        internal override void PaintSelection(Graphics g)
        {
            using (Pen pen = new Pen(Color.RoyalBlue, 3f))
            {
                pen.DashStyle = DashStyle.Dash;
                g.DrawLines(pen, GetPoints());
            }
        }

        private static void DrawArrow(Graphics g, Point[] pts)
        {
            Point tip = pts[pts.Length - 1];
            Point from = tip;
            for (int i = pts.Length - 2; i >= 0 && from == tip; i--)
                from = pts[i];
            if (from == tip)
                return;
            double angle = Math.Atan2(tip.Y - from.Y, tip.X - from.X);
            const double len = 10, spread = 0.4;
            PointF[] head = new PointF[]
            {
                tip,
                new PointF((float)(tip.X - len * Math.Cos(angle - spread)), (float)(tip.Y - len * Math.Sin(angle - spread))),
                new PointF((float)(tip.X - len * Math.Cos(angle + spread)), (float)(tip.Y - len * Math.Sin(angle + spread)))
            };
            g.FillPolygon(Brushes.DimGray, head);
        }

        /// <summary>The middle of the middle segment.</summary>
        private static PointF MidPoint(Point[] pts)
        {
            Point a = pts[pts.Length / 2 - 1], b = pts[pts.Length / 2];
            return new PointF((a.X + b.X) / 2f, (a.Y + b.Y) / 2f);
        }
    }

    /// <summary>A link drawn as one straight segment.</summary>
    public class StraightLinkElement : BaseLinkElement
    {
        public StraightLinkElement(ConnectorElement c1, ConnectorElement c2)
            : base(c1, c2, LinkType.StraightLink)
        {
        }

        internal override Point[] GetPoints()
        {
            return new Point[] { Connector1.Location, Connector2.Location };
        }
    }

    /// <summary>A link drawn horizontal to the middle x, vertical, then horizontal.</summary>
    public class RightAngleLinkElement : BaseLinkElement
    {
        public RightAngleLinkElement(ConnectorElement c1, ConnectorElement c2)
            : base(c1, c2, LinkType.AngleLink)
        {
        }

        internal override Point[] GetPoints()
        {
            Point a = Connector1.Location, b = Connector2.Location;
            int mx = (a.X + b.X) / 2;
            return new Point[] { a, new Point(mx, a.Y), new Point(mx, b.Y), b };
        }
    }
}
