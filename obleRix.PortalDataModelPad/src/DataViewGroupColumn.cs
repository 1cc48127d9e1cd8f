/*
 * Tree node for one column of a data view group, labelled Name(DataType)-Alias. The alias is the
 * view group's alias for that column, or the column name when the alias is null or empty.
 */
using System.Windows.Forms;
using PortalBuilder.Model;
namespace PortalBuilder.DatabaseTreePad
{
    public class DataViewGroupColumn:TreeNode
    {
        IDGColumn m_DGColumn = null;
        string m_Alias = "";
        public DataViewGroupColumn(IDGColumn dgColumn, IDataViewGroup viewGroup)
            : base(dgColumn.Name)
        {
            m_DGColumn=dgColumn;
            base.ImageIndex = 2;
            base.SelectedImageIndex = 2;
            string alias = viewGroup.GetAlias(dgColumn);
            // A column named Id of type Int32 with no alias is labelled Id(Int32)-Id.
            if (string.IsNullOrEmpty(alias)) alias = dgColumn.Name;
            m_Alias = alias;
            base.Text = string.Format("{0}({1})-{2}", dgColumn.Name, dgColumn.DataType,m_Alias);
        }
        public IDGColumn DGColumn
        {
            get { return m_DGColumn; }
        }
        /// <summary>
        /// Hides TreeNode.Text instead of overriding it, so only calls made through this type
        /// rebuild the label. The alias stays as it was at construction.
        /// </summary>
        public new string Text
        {
            get
            {
                if (DGColumn != null)
                    return string.Format("{0}({1})-{2}", DGColumn.Name, DGColumn.DataType, m_Alias);
                return base.Text;
            }
            set
            {
                base.Text = value;
            }
        }
    }
}
