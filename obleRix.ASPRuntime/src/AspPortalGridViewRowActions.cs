/*
 * A portal grid that puts a row-command column in front of its other columns when row actions are
 * set, and sends each posted row command to the matching action. The outer control creates a
 * GridViewRowActions view and, after base setup, inserts the command column. When a command
 * arrives, the inner view selects the row given in the argument. It then looks up an action whose
 * ModelName matches the command name, ignoring case, and passes that action's Process, Node and
 * Transition, along with the owning page, to welveNor.ProcessHandler.Process.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.Compilation;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// The markup's inner content is parsed into properties, its Columns and its RowActions,
    /// instead of being treated as child controls.
    /// </summary>
    [
    ParseChildren(true)
    ]
    public class AspPortalGridViewRowActions : AspBasePortalGrid,PortalBuilder.Model.IPortalGridViewRowActions
    {
        /// <summary>
        /// Starts as an empty list in the constructor, but the setter can replace it with null,
        /// which is why both later uses check for null.
        /// </summary>
        private List<PortalBuilder.Model.IPortalGridViewRowAction> m_RowActions = null;
        public AspPortalGridViewRowActions()
        {
            m_RowActions = new List<PortalBuilder.Model.IPortalGridViewRowAction>();
        }

        protected override BaseGridView CreateGridViewInstance()
        {
            // Passes this control so the inner view can read RowActions and, through a cast to
            // IPortalControl, ParentPage.
            return new GridViewRowActions(this);
        }
        protected override void InitializeGridView()
        {
            base.InitializeGridView();

            // Inserting at index 0 puts the command column before every column the base added;
            // with no actions, no column is added.
            if (m_RowActions != null && m_RowActions.Count > 0)
                m_GridView.Columns.Insert(0, new RowCommansColumn(this,m_GridView));
        }

        #region PortalGridViewRowActions Members

        public List<PortalBuilder.Model.IPortalGridViewRowAction> RowActions
        {
            get
            {
                return m_RowActions;
            }
            set
            {
                m_RowActions = value;
            }
        }

        #endregion

        #region Grid View Control

        internal class GridViewRowActions : BaseGridView
        {
            private PortalBuilder.Model.IPortalGridViewRowActions m_Parent = null;
            private global::GridViewHelper helper = null;
            public GridViewRowActions(PortalBuilder.Model.IPortalGridViewRowActions parent)
            {
                m_Parent = parent;
            }

            protected override void EventHandler(string commndName, string commandArgumnet)
            {
                base.EventHandler(commndName, commandArgumnet);
                int rowIndex = -1;
                // A missing or non-numeric argument selects no row.
                if (int.TryParse(commandArgumnet, out rowIndex) && rowIndex >= 0)
                    base.SelectRow(rowIndex);
                // Without a parent or action list, only the base handling and row selection take
                // place.
                if (m_Parent != null && m_Parent.RowActions != null)
                {
                    PortalBuilder.Model.IPortalGridViewRowAction rowAction = null;
                    foreach (PortalBuilder.Model.IPortalGridViewRowAction action in m_Parent.RowActions)
                    {
                        // Each action must also be an IBaseModel for this cast. Because of the
                        // break, when two actions share a name the one earlier in the list wins.
                        if (((PortalBuilder.Model.IBaseModel)action).ModelName.ToLower() == commndName.ToLower())
                        {
                            rowAction = action;
                            break;
                        }
                    }
                    // A command name that matches no action does nothing more.
                    if (rowAction != null)
                    {

                        PortalBuilder.Model.IPortalPage page = ((PortalBuilder.Model.IPortalControl)m_Parent).ParentPage;
                        welveNor.ProcessHandler.Process(rowAction.Process, rowAction.Node, rowAction.Transition, page);
                    }
                }

            }
            protected override void OnLoad(EventArgs e)
            {
                base.OnLoad(e);
            }
            private void helper_GeneralSummary(GridViewRow row)
            {
                GridViewRow footerRow = row;
                int index = 1;
                // Labels cells in order starting at index 1, one per summary, leaving cell 0
                // untouched; two summaries change cells 1 and 2.
                foreach (global::GridViewSummary summary in helper.GeneralSummaries)
                {
                    row.Cells[index].Text = summary.Column + " : " + row.Cells[index].Text;
                    index++;
                    
                }
            }
        }
        #endregion
    }
}
