/*
 * Describes a portal page: its name, the controls on it, the permission ids and permission items
 * that allow opening it, whether it may be printed, and, at run time, the data row it shows. Clone
 * gives the copy its own control collection and permission lists, so edits to the copy leave the
 * original alone.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// A page of the portal: its name, its controls and the permissions that open it.
    /// </summary>
    [Serializable]
    public class PortalPage : CPortalControl, IPortalPage, IRequestPermissions2
    {
        protected string m_PageName = string.Empty;
        protected PortalControlCollection m_PortalControls;
        protected List<int> m_Permissions = new List<int>();
        protected List<IRequestPermissionItem> m_PermissionItems = new List<IRequestPermissionItem>();
        protected bool m_AllowPrinting = false;
        /// <summary>
        /// The selected row is left out of serialization, so a page read back from storage has a
        /// null SelectedRow until the runtime sets it again.
        /// </summary>
        [NonSerialized]
        protected IDGRow m_SelectedRow = null;

        public PortalPage()
        {
            // The collection is given this page as its owner, which is why Clone builds a new one
            // for the copy instead of sharing this one.
            m_PortalControls = new PortalControlCollection(this);
            m_Width = System.Web.UI.WebControls.Unit.Pixel(800);
            m_Height = System.Web.UI.WebControls.Unit.Pixel(600);
            m_BackColor = System.Drawing.Color.White;
        }

        public string PageName
        {
            get { return m_PageName; }
            // Setting PageName also sets the model name, so the two match unless m_ModelName is
            // changed elsewhere.
            set { m_PageName = value; m_ModelName = value; }
        }

        public IPortalControlCollection PortalControls
        {
            get { return m_PortalControls; }
        }

        public List<int> Permissions
        {
            get { return m_Permissions; }
        }

        public List<IRequestPermissionItem> PermissionItems
        {
            get { return m_PermissionItems; }
        }

        public bool AllowPrinting
        {
            get { return m_AllowPrinting; }
            set { m_AllowPrinting = value; }
        }

        /// <summary>
        /// The row the page shows; the runtime sets it.
        /// </summary>
        public IDGRow SelectedRow
        {
            get { return m_SelectedRow; }
            set { m_SelectedRow = value; }
        }

        /// <summary>
        /// The copy holds copies of the controls and of the permissions.
        /// </summary>
        public override object Clone()
        {
            PortalPage copy = (PortalPage)base.Clone();
            copy.m_PortalControls = new PortalControlCollection(copy);
            foreach (IPortalControl control in m_PortalControls)
                copy.m_PortalControls.Add((IPortalControl)control.Clone());
            // Permission ids are ints, so copying the list copies the values, while each
            // permission item below needs its own Clone.
            copy.m_Permissions = new List<int>(m_Permissions);
            copy.m_PermissionItems = new List<IRequestPermissionItem>();
            foreach (IRequestPermissionItem item in m_PermissionItems)
                copy.m_PermissionItems.Add((IRequestPermissionItem)item.Clone());
            return copy;
        }
    }
}
