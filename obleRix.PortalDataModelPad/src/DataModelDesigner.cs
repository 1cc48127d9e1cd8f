/*
 * Builds the Data Model entry of the main Designers menu. Its submenu holds commands for a new
 * data group and a new view, followed by two dynamic sections that list the portal's data groups
 * and data view groups by name. Each listed entry keeps its group as owner and, when run, passes
 * it to the IDE's edit command for that kind of group. The builders enable themselves only while a
 * portal is loaded, and the list builders read the portal's data model only when enabled.
 */
using System;
using System.Collections.Generic;
using System.Text;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;
using PortalBuilder.Model;
using PortalBuilder.DatabaseTreePad.Properties;
using System.Windows.Forms;
using System.Drawing;

namespace PortalBuilder.DatabaseTreePad
{
    using static PortalBuilder.IDE.cydeNex;


    [oXMenuItem(@"PortalBuider\MainMenu\Designers\DataModel\", 2)]
    public class DataModelDesigner : AbstractSubmenuBuilder
    {
        public DataModelDesigner()
        {
            Path = @"PortalBuider\MainMenu\Designers\DataModel\";
            Index = 3;
            Icon = IDEHelper.GetImageFromResources("DatabasePad.png", GetType().Assembly);
            Text = Language.GetString("STR_DatabaseEx");
        }
        /// <summary>
        /// Disables the whole Data Model submenu whenever no portal is loaded.
        /// </summary>
        public override void OnParentPopup()
        {
            base.OnParentPopup();
            if (oXPortalManager.Manager.Portal == null)
                IsEnabled = false;
            else IsEnabled = true;
        }
        public override IMenuCommand[] BuildSubmenu(object owner)
        {
            List<IMenuCommand> mcs = new List<IMenuCommand>();
            // Items appear in this order: new data group, new view, the data group list, then the
            // view list; both lists are flagged BeginSeparator.
            mcs.Add( new MenuNewDatGroup());
            mcs.Add(new MenuNewView());
            mcs.Add(new DataModelDesignerDataGroups());
            mcs.Add(new DataModelDesignerDataViewGroups());
            return mcs.ToArray();
        }
        public override object Run()
        {
            return null;
        }
    }


    public class DataModelDesignerDataGroups : AbstractSubmenuBuilder
    {
        public DataModelDesignerDataGroups()
        {
            Text = Language.GetString("STR_Data_Groups");
            BeginSeparator = true;
            m_IsDynamic = true;
        }
        public override void OnParentPopup()
        {
            base.OnParentPopup();
            if (oXPortalManager.Manager.Portal == null)
                IsEnabled = false;
            else IsEnabled = true;

        }
        public override IMenuCommand[] BuildSubmenu(object owner)
        {
            List<IMenuCommand> mcs = new List<IMenuCommand>();
            // OnParentPopup set IsEnabled from the portal state, so this check keeps the loop from
            // reading DataModel when Portal is null. In that case an empty array is returned.
            if (IsEnabled)
            {
                foreach (IDataGroup dg in oXPortalManager.Manager.Portal.DataModel.DataGroups)
                {
                    // Data groups that PortalDataModel.ISDefaultDataGroup reports as default are
                    // left out of the list.
                    if (!PortalDataModel.ISDefaultDataGroup(dg))
                        mcs.Add(new DataGroupEdit(dg));
                }
            }
            return mcs.ToArray();
        }
        public override object Run()
        {
            return null;
        }

    }


    public class DataGroupEdit : AbstractMenuCommand
    {
        public DataGroupEdit(IDataGroup dg)
        {
            // Stored as owner so that Run can hand the group to the edit command.
            m_Owner = dg;
            Text = dg.Name;
        }
        public override object Run()
        {
            // The edit command's result is cast with as, so any result other than an IDataGroup
            // comes back as null.
            return tellaRio.Factory.ExecudeCommand(@"IDE\DataGroup\Edit\", Owner) as IDataGroup;
        }

    }


    public class DataModelDesignerDataViewGroups : AbstractSubmenuBuilder
    {
        public DataModelDesignerDataViewGroups()
        {
            Text = Language.GetString("STR_Data_Views");
            BeginSeparator = true;
            m_IsDynamic = true;
        }
        public override void OnParentPopup()
        {
            base.OnParentPopup();
            if (oXPortalManager.Manager.Portal == null)
                IsEnabled = false;
            else IsEnabled = true;

        }
        public override IMenuCommand[] BuildSubmenu(object owner)
        {
            List<IMenuCommand> mcs = new List<IMenuCommand>();
            // Unlike the data group list, this one lists every view group and applies no default
            // filter.
            if(IsEnabled)
            foreach (IDataViewGroup dg in oXPortalManager.Manager.Portal.DataModel.DataViewGroups)
            {
                mcs.Add(new DataViewGroupEdit(dg));
            }
            return mcs.ToArray();
        }
        public override object Run()
        {
            return null;
        }

    }
    public class DataViewGroupEdit : AbstractMenuCommand
    {
        public DataViewGroupEdit(IDataViewGroup dg)
        {
            m_Owner = dg;
            Text = dg.Name;
        }
        public override object Run()
        {
            return tellaRio.Factory.ExecudeCommand(@"IDE\DataGroupView\Edit\", Owner) as IDataViewGroup;
        }

    }
}
