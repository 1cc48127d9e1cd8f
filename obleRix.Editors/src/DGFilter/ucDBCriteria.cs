/*
 * The criteria rows of one DBCriteria over a data group: a ucDBCriteriaItem per criterion in a
 * panel, a + button that inserts a row below, a - button that removes a row (the last row stays),
 * and a line that shows the criteria string as the rows change.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.Editors.DGFilter
{
    public delegate void AddRemoveCriteriaEventHandler(object sender, AddRemoveCriteriaEventArgs e);

    public class ucDBCriteria : UserControl
    {
        private DBCriteria m_DBCriteria = null;
        private IDataGroup m_DataGroup = null;
        private Panel pnlItems = new Panel();
        private TextBox txtCriteria = new TextBox();

        public ucDBCriteria(DBCriteria dbCriteria, IDataGroup dataGroup)
        {
            m_DBCriteria = dbCriteria;
            m_DataGroup = dataGroup;
            pnlItems.Dock = DockStyle.Fill;
            pnlItems.AutoScroll = true;
            txtCriteria.Dock = DockStyle.Bottom;
            txtCriteria.ReadOnly = true;
            Controls.Add(pnlItems);
            Controls.Add(txtCriteria);
            if (m_DBCriteria.DBCriteriaItemsCollection.Count == 0)
                m_DBCriteria.DBCriteriaItemsCollection.Insert(0, new DBCriteriaItem());
            foreach (DBCriteriaItem item in m_DBCriteria.DBCriteriaItemsCollection)
                AddRow(item);
            SetCriteriaString();
        }

        public void SetCriteriaString()
        {
            txtCriteria.Text = m_DBCriteria.GetCriteriaString();
        }

        private void AddRow(DBCriteriaItem item)
        {
            ucDBCriteriaItem row = new ucDBCriteriaItem(item, m_DataGroup);
            row.OnAddRemoveCriteria += new AddRemoveCriteriaEventHandler(row_OnAddRemoveCriteria);
            pnlItems.Controls.Add(row);
            // Rows dock to the top, so the first added has to stay last in the z-order.
            pnlItems.Controls.SetChildIndex(row, pnlItems.Controls.Count - 1 - m_DBCriteria.DBCriteriaItemsCollection.IndexOf(item));
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            foreach (ucDBCriteriaItem row in pnlItems.Controls)
                row.RemoveButtonEnabled = pnlItems.Controls.Count > 1;
        }

        private void row_OnAddRemoveCriteria(object sender, AddRemoveCriteriaEventArgs e)
        {
            ucDBCriteriaItem row = sender as ucDBCriteriaItem;
            DBCriteriaItemsCollection items = m_DBCriteria.DBCriteriaItemsCollection;
            if (e.Add)
            {
                DBCriteriaItem item = new DBCriteriaItem();
                items.Insert(items.IndexOf(row.DBCriteriaItem) + 1, item);
                AddRow(item);
            }
            else if (items.Count > 1)
            {
                items.Remove(row.DBCriteriaItem);
                pnlItems.Controls.Remove(row);
                row.Dispose();
                UpdateButtons();
            }
            SetCriteriaString();
        }
    }
}
