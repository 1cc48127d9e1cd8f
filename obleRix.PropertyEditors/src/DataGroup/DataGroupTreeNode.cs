/*
 * Builds the root node of a data-group tree. It shows the group name with image 0 and adds one
 * DataColumnTreeNode per column, in DGColumns order, all sharing the same bound control. It then
 * expands itself.
 */
using System.Windows.Forms;


namespace PortalBuilder.PropertyEditors.DataGroup
{
    public class DataGroupTreeNode : TreeNode
    {

        #region Private Members

        Model.IDataGroup m_DataGroup = null;
        Model.IDataBindControl m_DataBindControl = null;
        #endregion


        #region Constructors

        public DataGroupTreeNode(Model.IDataGroup dg, Model.IDataBindControl dbControl)
            : base(dg.Name)
        {
            m_DataGroup = dg;
            m_DataBindControl = dbControl;
            foreach (Model.IDGColumn dgc in m_DataGroup.DGColumns)
            {
                this.Nodes.Add(new DataColumnTreeNode(dgc, dbControl));
            }

            this.ImageIndex = 0;
            this.SelectedImageIndex = 0;
            this.ExpandAll();
        }
        #endregion Constructors

    }
}
