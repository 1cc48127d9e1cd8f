/*
 * Small bordered control that shows one relationship as a single line, ParentGroup.ParentColumn =
 * ChildGroup.ChildColumn, beside a check box. The check box state is copied into Selected, and
 * assigning Relation rewrites the label, so the text follows the relation the control holds.
 */
using System;
using System.Windows.Forms;

namespace PortalBuilder.DataViewGroupDesigner
{
    /// <summary>
    /// Class <see cref="PortalBuilder.DataViewGroupDesigner.ucRelationships"/> represents a relation displayed in
    /// the <see cref="PortalBuilder.DataViewGroupDesigner.DataViewGroupDesigner"/>  
    /// </summary>
    public partial class ucRelationships : UserControl
    {
        private bool m_Selected = false;
        private Model.IRelationShip m_Relation;


        /// <summary>
        /// Indicates wether the relation has been selected or not [true/false]
        /// </summary>
        public bool Selected
        {
            get { return m_Selected; }
            set { m_Selected = value; }
        }

        /// <summary>
        /// Relation associated to the <see cref="PortalBuilder.DataViewGroupDesigner.ucRelationships"/> control
        /// </summary>
        public Model.IRelationShip Relation
        {
            get { return m_Relation; }
            // Reload runs on every assignment, so the label always describes the current relation.
            set { m_Relation = value; Reload(); }
        }

        #region Constructors

        /// <summary>
        /// Class constructor    
        /// </summary>
        /// <param name="relation"> Relation</param>
        public ucRelationships(Model.IRelationShip relation)
        {
            InitializeComponent();

            // The text is built from the parameter before the field is assigned; Reload produces
            // the same format.
            lblParentColumn.Text = relation.ParentDataGroup + "." + relation.ParentDGColumn +
                                      " = " + relation.ChildDataGroup +"."+relation.ChildDGColumn;

            m_Relation = relation;   
        }

        #endregion

        #region Events

        private void ucRelationships_Load(object sender, EventArgs e)
        {
        }

        private void chbSelected_CheckedChanged(object sender, EventArgs e)
        {
            // Only this direction is wired, so setting Selected in code does not tick or clear the
            // check box.
            Selected = chbSelected.Checked;
        }

        #endregion

        #region Methods

        private void Reload()
        {
            lblParentColumn.Text = m_Relation.ParentDataGroup + "." + m_Relation.ParentDGColumn +
                                   " = " + m_Relation.ChildDataGroup + "." + m_Relation.ChildDGColumn;
        }

        #endregion 

        private void lblParentColumn_Resize(object sender, EventArgs e)
        {
            // Keeps the control wide enough for both children plus 10 pixels; with the designer
            // sizes, 15 + 73 + 10 gives 98.
            Width = chbSelected.Width + lblParentColumn.Width + 10;
        }
    }
}
