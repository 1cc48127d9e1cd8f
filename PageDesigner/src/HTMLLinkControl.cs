/*
 * Designer wrapper for a link model. It renders the control as a single absolutely positioned
 * anchor and exposes the link's new-window flag, target and link type in the LinkControl category
 * of the property grid. There is no wrapper div, so all geometry, colors, border and font go into
 * the anchor's own style. The link properties forward to the model without calling OnRefresh.
 */
using System.ComponentModel;

using PortalBuilder.Model;
using System.Drawing.Design;

namespace PageDesigner
{
    public class HTMLLinkControl
        : HTMLControl, ILinkControl
    {
        public HTMLLinkControl(CLinkControl linkControl)
            : base(linkControl)
        { }

        override public string GetHTMLString()
        {
            string htmlText = string.Empty;

            string starttag = "<a  ";
            string endtag = "</a>";

            string hname = "name=\"" + ModelName + "\" ";
            string hID = "id=\"" + UMID + "\" ";

            string hValue = this.Text;

            string style = string.Empty;
            style += StyleBackgroungColor +
                        StyleBorder +
                        StyleFont +
                        StyleForeColor +
                        StyleHeight +
                        StyleLeft +
                        StyleTop +
                        StyleWidth +
                        string.Format(StylePosition, "absolute");

            style = string.Format(this.style, style);

            // The attribute order is id, name, then style; each piece already ends with a space,
            // so the pieces join without separators.
            htmlText = starttag + hID + hname + style + ">" + hValue + endtag;

            return htmlText;
        }

        private CLinkControl LinkControl
        {
            // An as-cast: this is null when m_Control is not a CLinkControl, and every link
            // property then throws NullReferenceException.
            get { return this.m_Control as CLinkControl; }
        }

        #region ILinkControl Members
        [Category("LinkControl")]
        public bool OpenInNewWindow
        {
            get
            {
                return LinkControl.OpenInNewWindow;
            }
            set
            {
                LinkControl.OpenInNewWindow = value;
            }
        }
        [Category("LinkControl")]
        [Editor("PortalBuilder.Editors.PagePropertyEditor, obleRix.Editors", typeof(UITypeEditor))]
        public string Target
        {
            get
            {
                return LinkControl.Target;
            }
            set
            {
                LinkControl.Target = value;
            }
        }

        [Category("LinkControl")]
        public LinkControlTypeEnum LinkType
        {
            get
            {
                return LinkControl.LinkType;
            }
            set
            {
                LinkControl.LinkType = value;
            }
        }

        #endregion
    }


}
