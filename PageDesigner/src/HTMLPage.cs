/*
 * Designer wrapper for a portal page. GetHTMLString yields a container div whose inline style,
 * taken from stylePage, places the page absolutely and sets its size and background color, while
 * the content is left as a {0} placeholder. A new page name is checked through a factory command
 * before it reaches the model. The permission lists are read from the model through its permission
 * interfaces, and the insert and select page subclasses reuse this rendering.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Web.UI.WebControls;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PageDesigner
{
    using static PortalBuilder.IDE.cydeNex;
    public class HTMLPage : HTMLControl,
           IPortalPage,
           IRequestPermissions,
           IRequestPermissions2
    {
        public HTMLPage(IPortalPage page)
            :base(page)
        {}

        #region "private var"
        private IPortalPage PortalPage
        {
            get { return this.m_Control as PortalPage; }
        }

        #endregion

        #region "implicit as IFEBaseModel"
        override public string GetHTMLString()
        {
            WebColorConverter wc = new WebColorConverter();
            string containerHtml = "";

            // stylePage leaves its attribute value open after the final semicolon, and the quote
            // appended here closes it. The result is a template in which {0} remains in place of
            // the page's content.
            containerHtml = "<div id=\"" + ID + "\" name=\"" + ModelName + "\" " + stylePage + "\">{0}</div>";
            return containerHtml;
        }
        #endregion

        #region "Implicit as IPortalPage"
        [System.ComponentModel.Browsable(false)]
        public string stylePage
        {
            get
            {
                WebColorConverter wc = new WebColorConverter();
                // X and Y get a px suffix, so X 10 and Y 20 give left: 10px;top: 20px. The back
                // color is written in web color form by WebColorConverter.
                return "style=\"height: " + this.Height +
                ";width: " + this.Width +
                ";position: absolute;left: " + this.X +
                "px;top: " + this.Y +
                "px;background-color: " + wc.ConvertToString(this.BackColor) + ";";
            }
        }
        public string PageName
        {
            get
            {
                return this.PortalPage.PageName;
            }
            set
            {
                // The factory command's result is cast to bool. When it reports invalid
                // characters, a localized message naming the value is shown, and neither the model
                // name nor the view changes.
                if ((bool)tellaRio.Factory.ExecudeCommand("IsContainsInvalidChars", value))
                {
                    MessageBox.Show(Language.GetString("STR_PAGENAME_INVALID_CHARS") + ": " + value);
                }
                else
                {
                    this.PortalPage.PageName = value;
                    OnRefresh();
                }
            }
        }

        public IPortalControlCollection PortalControls
        {
            get
            {
                return this.PortalPage.PortalControls;
            }
        }

        [System.ComponentModel.Browsable(false)]
        [System.ComponentModel.TypeConverter("PortalBuilder.Editors.PermissionsTypeConverter, obleRix.Editors")]
        [Editor("PortalBuilder.Editors.PermissionsEditor, obleRix.Editors", typeof(UITypeEditor))]
        public List<int> Permissions
        {
            // An explicit cast: this throws InvalidCastException if the page model does not
            // implement IRequestPermissions.
            get { return ((IRequestPermissions)this.PortalPage).Permissions; }
            set { }
        }

        [Editor("PortalBuilder.Editors.RequestPermissionEditor, obleRix.Editors", typeof(UITypeEditor))]
        public List<IRequestPermissionItem> PermissionItems
        {
            get { return ((IRequestPermissions2)this.PortalPage).PermissionItems; }
        }
        #endregion

        #region
        public bool AllowPrinting
        {
            get { return this.PortalPage.AllowPrinting; }
            set { this.PortalPage.AllowPrinting = value; }
        }
        #endregion
    }
}
