/*
 * Tree node that shows a data view group by name with image 1. On construction, and whenever
 * BuildColumns is called, its children are replaced with one column node per entry in the group's
 * DGColumns.
 */
using System.Windows.Forms;
using PortalBuilder.Model;
namespace PortalBuilder.DatabaseTreePad
{
    public class DataGroupViewNode : TreeNode
    {
        IDataViewGroup m_DataGroup = null;
        public DataGroupViewNode(IDataViewGroup dataGroup):base(dataGroup.Name)
        {
            m_DataGroup = dataGroup;
            this.ImageIndex = 1;
            this.SelectedImageIndex = 1;
            BuildColumns();
        }
        public IDataViewGroup DataGroup
        {
            get { return m_DataGroup; }
        }
        public void BuildColumns()
        {
            // Clearing first makes a repeated call rebuild the list instead of adding duplicate
            // column nodes.
            base.Nodes.Clear();
            foreach (IDGColumn c in m_DataGroup.DGColumns)
            {
                base.Nodes.Add(new DataViewGroupColumn(c,m_DataGroup));
            }

        }
    }
}
