/*
 * Represents one data-group column as a tree node whose text, icon and colour describe a bound
 * control. The icon shows whether the control is already bound to this column. Green or red text
 * shows whether the column's data type suits the kind of control. SetState computes all of this
 * from the stored column and control, and keeps the colour test's result as IsSupportBind along
 * with an IsInternalColumn flag. BindToColumn writes this column's name into the control, and the
 * owning tree then re-runs SetState to refresh the display.
 */
using System;
using System.Windows.Forms;
using System.Drawing;


namespace PortalBuilder.PropertyEditors.DataGroup
{
    public class DataColumnTreeNode : TreeNode
    {
        #region Private Members
        Model.IDGColumn m_DGColumn = null;
        Model.IDataBindControl m_DataBindControl = null;

        bool m_IsSupportBind = false;
        bool m_IsInternalColumn = false;


        #endregion


        #region Constructors
        public DataColumnTreeNode(Model.IDGColumn dgc, Model.IDataBindControl dbControl)
            : base(dgc.Name)
        {
            m_DGColumn = dgc;
            m_DataBindControl = dbControl;
            SetState();
        }

        /// <summary>
        /// Public so the tree can recompute the state after a binding changes; each call reads the
        /// control's current DataColumn.
        /// </summary>
        public void SetState()
        {
            // For example, a column Price of type Float shows as "Price (Float)".
            this.Text = string.Format("{0} ({1})", m_DGColumn.Name, m_DGColumn.DataType);

            this.ImageIndex = 1;
            this.SelectedImageIndex = 1;

            // Index 2 is the image the tree keys "column Bind 2.png" and marks the column the
            // control is bound to now; the test is an exact string match on the name.
            if (m_DataBindControl.DataColumn == m_DGColumn.Name)
            {
                this.ImageIndex = 2;
                this.SelectedImageIndex = 2;
            }

            // The control-kind groups are tested in order, and the first group the control
            // implements decides the colour. For example, an IEditField with an Int32 column turns
            // green, while an IEditText with the same column turns red.
            if ((m_DataBindControl is Model.IEditField) ||
                (m_DataBindControl is Model.IViewField) ||
                (m_DataBindControl  is Model.IBindEditFiled))
            {

                switch (m_DGColumn.DataType)
                {
                    case "DateTime":
                    case "Float":
                    case "Int32":
                    case "String":
                        this.ForeColor = Color.Green;
                        break;
                    default:
                        this.ForeColor = Color.Red;
                        break;
                }

            }
            else if ((m_DataBindControl is Model.IImageUpload) ||
                     (m_DataBindControl is Model.IViewImage))
            {
                switch (m_DGColumn.DataType)
                {
                    case "ImageType":
                        this.ForeColor = Color.Green;
                        break;
                    default:
                        this.ForeColor = Color.Red;
                        break;
                }
            }
            else if ((m_DataBindControl is Model.IFileUpload) ||
                (m_DataBindControl is Model.IViewFile))
            {
                switch (m_DGColumn.DataType)
                {
                    case "ImageType":
                        this.ForeColor = Color.Green;
                        break;
                    default:
                        this.ForeColor = Color.Red;
                        break;
                }
            }
            else if ((m_DataBindControl is Model.ICheckBox) ||
                     (m_DataBindControl is Model.IViewCheckBox))
            {
                switch (m_DGColumn.DataType)
                {
                    case "Boolean":
                        this.ForeColor = Color.Green;
                        break;
                    default:
                        this.ForeColor = Color.Red;
                        break;
                }
            }
            else if ((m_DataBindControl is Model.ISelectedBox) ||
                     (m_DataBindControl is Model.IOptionField) ||
                     (m_DataBindControl is Model.IViewListBox))
            {
                // List-style controls accept a column of any data type.
                this.ForeColor = Color.Green;
            }
            else if ((m_DataBindControl is Model.IEditText) ||
                     (m_DataBindControl is Model.IViewText))
            {
                switch (m_DGColumn.DataType)
                {
                    case "String":
                        this.ForeColor = Color.Green;
                        break;
                    default:
                        this.ForeColor = Color.Red;
                        break;
                }
            }

            // Compatibility is read back from the colour. A control that matches none of the
            // groups keeps its previous ForeColor, so IsSupportBind is true only if that colour
            // was already green.
            m_IsSupportBind = this.ForeColor == Color.Green;

            // Recomputed on every SetState call from DefaultColumns, by column name.
            m_IsInternalColumn = Model.DataGroup.DefaultColumns.IsDefaultColumn(m_DGColumn.Name);
        }

        #endregion Constructors

        #region Methods

        #endregion Methods

        #region Properties
        public Model.IDGColumn DGColumn
        {
            get
            {
                return m_DGColumn;
            }
        }

        /// <summary>
        /// Only sets the control's DataColumn; this node's icon and colour stay unchanged until
        /// SetState runs again, as RefreshDataGroupTree does.
        /// </summary>
        public void BindToColumn()
        {
            if (m_DataBindControl != null)
                m_DataBindControl.DataColumn = m_DGColumn.Name;
        }

        public bool IsSupportBind
        {
            get
            {
                return m_IsSupportBind;
            }
        }

        public bool IsInternalColumn
        {
            get
            {
                return m_IsInternalColumn;
            }
        }

        #endregion Properties
    }
}
