/*
 * Supplies the database pad's toolbar, identified as DBModel_Toolbar, with two buttons. One runs
 * the IDE's new data group command and the other runs its new data view group command. Both
 * buttons start disabled. The provider subscribes to the portal manager's load and unload events,
 * turning both buttons on when a portal loads and off when it unloads. ToolBarCommands returns the
 * same array instance on every read, so whoever holds it sees these enable changes.
 */
using System;
using PortalBuilder.IDE;
using PortalBuilder.Base;

namespace PortalBuilder.DatabaseTreePad
{
    using static PortalBuilder.IDE.cydeNex;
    public class DatabaseToolbarProvider : IToolBarCommandProvider
    {
        IDatabaseTreePad m_DBPad = null;
        IToolBarCommand[] m_Commands = null;

        public DatabaseToolbarProvider(IDatabaseTreePad dbPad)
        {
            m_DBPad = dbPad;
            // Slot 0 must hold the table button and slot 1 the view button. The load and unload
            // handlers address the buttons by these fixed indexes.
            m_Commands = new IToolBarCommand[2];
            m_Commands[0] = new NewTableCommand(m_DBPad);
            m_Commands[1] = new NewViewCommand(m_DBPad);
            oXPortalManager.Manager.PortalLoaded += new EventHandler(Manager_PortalLoaded);
            oXPortalManager.Manager.PortalUnloaded += new EventHandler(Manager_PortalUnloaded);
        }

        void Manager_PortalUnloaded(object sender, EventArgs e)
        {
            m_Commands[0].IsEnabled = false;
            m_Commands[1].IsEnabled = false;
        }

        void Manager_PortalLoaded(object sender, EventArgs e)
        {
            m_Commands[0].IsEnabled = true;
            m_Commands[1].IsEnabled = true;
        }

        #region IToolBarCommandProvider Members

        public IToolBarCommand[] ToolBarCommands
        {
            get { return m_Commands; }
        }

        #endregion

        #region IToolBarCommandProvider Members


        public string ToolBarID
        {
            get { return "DBModel_Toolbar"; }
        }

        #endregion
    }
    public class NewTableCommand : AbstractToolbarButton
    {
        IDatabaseTreePad m_DBPad = null;
        public NewTableCommand(IDatabaseTreePad dbPad)
        {
            m_DBPad = dbPad;
            m_Name = "STR_NEW_TABLE";
            m_ToolTip = "STR_NEW_TABLE_ToolTip";
            m_Image = Properties.Resources.AddTable;
            // Starts disabled. The provider's PortalLoaded handler switches it on once a portal is
            // loaded.
            m_IsEnabled = false;
        }

        #region IToolBarCommand Members

        public override void Run()
        {
            // Passes no owner, so the command does not depend on a selected item. Its result is
            // discarded.
            tellaRio.Factory.ExecudeCommand(@"IDE\DataGroup\New\", null);
        }

        #endregion
    }
    public class NewViewCommand : AbstractToolbarButton
    {
        IDatabaseTreePad m_DBPad = null;
        public NewViewCommand(IDatabaseTreePad dbPad)
        {
            m_DBPad = dbPad;
            m_Name = "STR_NEW_VIEW";
            m_ToolTip = "STR_NEW_VIEW_ToolTip";
            m_Image = Properties.Resources.AddView;
            m_IsEnabled = false;
        }

        #region IToolBarCommand Members

        public override void Run()
        {
            tellaRio.Factory.ExecudeCommand(@"IDE\DataGroupView\New\", null);
        }

        #endregion
    }
}
