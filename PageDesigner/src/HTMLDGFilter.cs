/*
 * Wraps a data filter model as a designer element. The constructor keeps the model both in the
 * base class and in a field, and the editable properties read and write through to that model.
 * GetHTMLString renders the element as an absolutely positioned label. Its style joins the
 * base-class style fragments, and its content is Text.
 */
using PortalBuilder.Model;
using System.ComponentModel;
using PortalBuilder;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Windows.Forms.Design;
using System.Windows.Forms;

namespace PageDesigner
{
    [TypeDescriptionProvider(typeof(HTMLDGFilterTypeDescriptorProvider))]
    public class HTMLDGFilter : HTMLControl, IDGFilter
    {
        DGFilter m_Filter;
        public HTMLDGFilter(DGFilter dgFilter) : base(dgFilter)
        {
            m_Filter = dgFilter;
        }

        ~HTMLDGFilter()
        {
        }

        protected DGFilter DGFilter
        {
            get { return m_Filter; }
        }

        public override string GetHTMLString()
        {
            string buf = string.Empty;
            string html = "<label ";
            string htmlClose = "</label>";

            // Each attribute fragment keeps its trailing space, so the fragments can be joined
            // directly after "<label ".
            string name = "name=\"" + ModelName + "\" ";
            string id = "id=\"" + UMID + "\" ";
            string controlText = Text;
            string controlStyle = "";

            controlStyle += StyleBackgroungColor;
            controlStyle += StyleBorder;
            controlStyle += StyleFont;
            controlStyle += StyleForeColor;
            controlStyle += StyleHeight;
            controlStyle += StyleLeft;
            controlStyle += StyleTop;
            controlStyle += StyleWidth;
            // StylePosition is a format string, and filling it with absolute makes the Left and
            // Top offsets take effect in CSS.
            controlStyle += string.Format(StylePosition, "absolute");

            // The collected declarations are wrapped by the style format string only once, after
            // every fragment has been added.
            controlStyle = string.Format(style, controlStyle);

            buf = html + id + name + controlStyle + ">" + controlText + htmlClose;
            return buf;
        }

        /// <summary>
        /// The editor is named by an assembly-qualified string, so it is resolved at design time
        /// without a compile-time reference. The property has no setter, so edits can change the
        /// returned collection but cannot replace it.
        /// </summary>
        [Editor("PortalBuilder.Editors.DGFilterPropertyEditor, obleRix.Editors", typeof(UITypeEditor))]
        public DGFilterItemCollection Filter
        {
            get { return DGFilter.Filter; }
        }

        public string FilterName
        {
            get { return DGFilter.FilterName; }
            set { DGFilter.FilterName = value; }
        }

        /// <summary>
        /// Hidden from the property grid, but still readable and writable in code.
        /// </summary>
        [Browsable(false)]
        public string DataGroup
        {
            get { return DGFilter.DataGroup; }
            set { DGFilter.DataGroup = value; }
        }

    }
}
