/*
 * Modal dialog that builds a parent/child relationship between two data groups of one data view
 * group, starting either blank with a generated name or pre-filled from an existing relation. Both
 * group combos are filled with the same data groups. Selecting a group on one side fills that
 * side's column combo and hides the group from the other combo, so the same group is not offered
 * on both sides. Add checks the four selections in order, copies their names and the text box
 * value into a new relationship and closes with OK. Cancel, or a key press, clears Relation and
 * closes with Cancel.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.Model;

namespace PortalBuilder.DataViewGroupDesigner
{
    /// <summary>
    /// <see cref="PortalBuilder.DataViewGroupDesigner.ucRelation"/> control
    /// </summary>
    public partial class ucRelation : Form
    {
        #region Fields

        /// <summary>
        /// Supplies the data groups listed in both group combos and the existing relations used
        /// when naming a new one.
        /// </summary>
        private IDataViewGroup m_DataViewGroup;
        /// <summary>
        /// Holds the dialog's result: the relation passed in for editing, a new relationship after
        /// Add, or null after Cancel.
        /// </summary>
        private IRelationShip m_Relation;
        /// <summary>
        /// Group hidden from the child combo because it is selected as parent; the next parent
        /// change adds it back.
        /// </summary>
        private IDataGroup m_RemovedFromChild;
        /// <summary>
        /// Group hidden from the parent combo because it is selected as child; the next child
        /// change adds it back.
        /// </summary>
        private IDataGroup m_RemovedFromParent;
        
        #endregion

        #region Properties
        /// <summary>
        /// Relation
        /// </summary>
        public IRelationShip Relation
        {
            // Callers read this after the dialog closes; it is null when the dialog was cancelled.
            get { return m_Relation; }
            set { m_Relation = value; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Class constructor    
        /// </summary>
        /// <param name="viewGroup"> <see cref="PortalBuilder.Model.IDataViewGroup"/></param>
        public ucRelation(IDataViewGroup viewGroup)
        {
            InitializeComponent();

            Text = IDE.cydeNex.Language.GetString("STR_ADD_RELATION");
            m_DataViewGroup = viewGroup;
            // In new-relation mode no group is pre-selected; only the suggested name is filled in.
            FillTableCombos();
        }

        /// <summary>
        /// Class constructor    
        /// </summary>
        /// <param name="viewGroup"> <see cref="PortalBuilder.Model.IDataViewGroup"/></param>
        /// <param name="relation"> <see cref="PortalBuilder.Model.IRelationShip"/></param>
        public ucRelation(IDataViewGroup viewGroup, IRelationShip relation)
        {
            InitializeComponent();

            Text = IDE.cydeNex.Language.GetString("STR_ADD_RELATION");
            m_DataViewGroup = viewGroup;

            // Must be assigned before FillTableCombos, which reads the name through the Relation
            // property.
            m_Relation = relation;

            FillTableCombos(relation);
        }

        #endregion

        #region Methods
        private void FillTableCombos(IRelationShip relation)
        {
            txtRelationName.Text = Relation.Name;

            foreach (IDataGroup item in m_DataViewGroup.DataGroups)
            {
                cmbParentDG.Items.Add(item);
                cmbChildDG.Items.Add(item);
            }

            // The relation stores groups and columns by name, and these names index DataGroups and
            // DGColumns. Setting SelectedItem raises cmbParentDG_SelectedIndexChanged, which fills
            // the parent column combo, so the column selected next is already in its list.
            IDataGroup parentDG = m_DataViewGroup.DataGroups[relation.ParentDataGroup];
            cmbParentDG.SelectedItem = parentDG;
            IDGColumn column = parentDG.DGColumns[relation.ParentDGColumn];
            cmbParentDGColumn.SelectedItem = column;

            // Selecting the child raises its handler in the same way, which fills the child column
            // combo and hides the child group from the parent combo.
            IDataGroup childDG = m_DataViewGroup.DataGroups[relation.ChildDataGroup];
            cmbChildDG.SelectedItem = childDG;
            column = childDG.DGColumns[relation.ChildDGColumn];
            cmbChildDGColumn.SelectedItem = column;

        }

        private void FillTableCombos()
        {
            // The naming service proposes a name for the new entry among the existing relations,
            // and the user may still edit it.
            IDEServices.INamingService naming = (IDEServices.INamingService)IDEServices.oXIDEServices.Services.GetService(typeof(IDEServices.INamingService));
            String newModelName = naming.GetName(m_DataViewGroup.Relations);
            txtRelationName.Text = newModelName;

            foreach (IDataGroup item in m_DataViewGroup.DataGroups)
            {
                cmbParentDG.Items.Add(item);
                cmbChildDG.Items.Add(item);
            }
        }

        private void btnAddRelation_Click(object sender, EventArgs e)
        {
            // A fresh object is built on every click, even when editing, so the relation passed to
            // the constructor is not changed by this dialog.
            m_Relation = new Relationship();

            // Parent DG
            if (cmbParentDG.SelectedItem != null)
                m_Relation.ParentDataGroup = cmbParentDG.SelectedItem.ToString();
            else
            {
                // Each missing selection shows a warning with the same text as message and
                // caption, then returns without setting DialogResult, so the dialog stays open. In
                // that case m_Relation holds the partly filled new object.
                MessageBox.Show(IDE.cydeNex.Language.GetString("STR_NO_PARENTDG"), 
                    IDE.cydeNex.Language.GetString("STR_NO_PARENTDG"), 
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Parent DG Column
            if (cmbParentDGColumn.SelectedItem != null)
                m_Relation.ParentDGColumn = cmbParentDGColumn.SelectedItem.ToString();
            else
            {
                MessageBox.Show(IDE.cydeNex.Language.GetString("STR_NO_PARENTDG_COLUMN"),
                    IDE.cydeNex.Language.GetString("STR_NO_PARENTDG_COLUMN"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Child DG
            if (cmbChildDG.SelectedItem != null)
                m_Relation.ChildDataGroup = cmbChildDG.SelectedItem.ToString();
            else
            {
                MessageBox.Show(IDE.cydeNex.Language.GetString("STR_NO_CHILDDG"),
                    IDE.cydeNex.Language.GetString("STR_NO_CHILDDG"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Child DG Column
            if (cmbChildDGColumn.SelectedItem != null)
                m_Relation.ChildDGColumn = cmbChildDGColumn.SelectedItem.ToString();
            else
            {
                MessageBox.Show(IDE.cydeNex.Language.GetString("STR_NO_CHILDDG_COLUMN"),
                    IDE.cydeNex.Language.GetString("STR_NO_CHILDDG_COLUMN"),
                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Name and ModelName both take the text exactly as typed; no check is made here, so an
            // empty name passes.
            m_Relation.Name = txtRelationName.Text;
            m_Relation.ModelName = txtRelationName.Text;

            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;

        }

        /// <summary>
        /// With groups A, B and C in both lists, choosing parent A removes A from the child list,
        /// leaving B and C. Then choosing parent B adds A back at the end and removes B, leaving C
        /// and A. The order of the child list therefore shifts as choices change.
        /// </summary>
        private void cmbParentDG_SelectedIndexChanged(object sender, EventArgs e)
        {
            IDataGroup relationDG = cmbParentDG.SelectedItem as IDataGroup;
            // The column list is cleared before the null check, so clearing the parent selection
            // also empties the parent column list.
            cmbParentDGColumn.Items.Clear();

            if (m_RemovedFromChild != null)
            {
                cmbChildDG.Items.Add(m_RemovedFromChild);
                m_RemovedFromChild = null;
            }

            if (relationDG == null)
                return;

            foreach (IDGColumn column in relationDG.DGColumns)
            {
                cmbParentDGColumn.Items.Add(column);
            }

            // Removing the parent from the child list keeps a group from relating to itself.
            // The group removed by the previous selection is added back above.
            cmbChildDG.Items.Remove(relationDG);
            m_RemovedFromChild = relationDG;
        }

        /// <summary>
        /// Mirrors the parent handler for the child side, except that the group is looked up by its
        /// displayed name in DataGroups instead of being cast from the item.
        /// </summary>
        private void cmbChildDG_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (m_RemovedFromParent != null)
            {
                cmbParentDG.Items.Add(m_RemovedFromParent);
                m_RemovedFromParent = null;
            }

            if (cmbChildDG.SelectedItem == null)
            {
                cmbChildDGColumn.Items.Clear();
                return;
            }

            IDataGroup relationDG = m_DataViewGroup.DataGroups[cmbChildDG.SelectedItem.ToString()];
            cmbChildDGColumn.Items.Clear();

            foreach (IDGColumn column in relationDG.DGColumns)
            {
                cmbChildDGColumn.Items.Add(column);
            }

            cmbParentDG.Items.Remove(relationDG);
            m_RemovedFromParent = relationDG;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Cancel();
        }

        private void Cancel()
        {
            DialogResult = DialogResult.Cancel;
            // Clearing the relation makes Relation return null, so a cancelled dialog, including
            // one left open after a failed Add, yields no object.
            m_Relation = null;
        }

        private void ucRelation_KeyDown(object sender, KeyEventArgs e)
        {
            // Any key that reaches this handler cancels the dialog the same way the Cancel button
            // does.
            Cancel();
        }

        #endregion


    }
}
