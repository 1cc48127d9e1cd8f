/*
 * List box of the current portal's data groups, filled in the constructor from the portal manager
 * and rebuilt from scratch whenever either display flag changes. Default data groups are left out
 * unless ShowInternalDataGroups is set, and data view groups are appended after all data groups
 * only when ShowDataGroupViews is set. DataGroup returns the selected item as IDataGroup, or null
 * when nothing is selected or the item is not one.
 */
using System.Windows.Forms;

using PortalBuilder.Model;
using PortalBuilder.IDE;

namespace PortalBuilder.PortalDialogs.SelectDataGroup
{
    public partial class DataGroupListBox : ListBox
    {
        bool m_ShowInternalDataGroups = false;
        bool m_ShowDataGroupViews = false;
        
        public DataGroupListBox()
        {
            InitializeComponent();
            FillDataGroups();
        }

        public void FillDataGroups()
        {
            this.Items.Clear();
            CPortal portal = oXPortalManager.Manager.Portal;
            // The loop variable is the concrete DataGroup type, so every entry in DataGroups must
            // be a DataGroup for this cast to succeed.
            foreach (DataGroup dg in portal.DataModel.DataGroups)
            {
                if(m_ShowInternalDataGroups)
                    this.Items.Add(dg);
                else if(!portal.DataModel.IsDefaultDataGroup(dg))
                    this.Items.Add(dg);

            }

            // Views go after the groups, so two visible groups and one view give three items with
            // the view last.
            if (ShowDataGroupViews)
            {
                foreach (IDataViewGroup viewG in portal.DataModel.DataViewGroups)
                {
                    this.Items.Add(viewG);
                }
            }
        }

        public IDataGroup DataGroup
        {
            get
            {
                return this.SelectedItem as IDataGroup;
            }
        }

        #region Properties
        public bool ShowInternalDataGroups
        {
            get { return m_ShowInternalDataGroups; }
            set 
            { 
                m_ShowInternalDataGroups = value;
                FillDataGroups();
            }
        }

        public bool ShowDataGroupViews
        {
            get { return m_ShowDataGroupViews; }
            set 
            { 
                m_ShowDataGroupViews = value;
                FillDataGroups();
            }
        }
        #endregion
    }
}
