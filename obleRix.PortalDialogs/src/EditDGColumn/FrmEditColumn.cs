/*
 * A WinForms user control that edits one data-group column's name, type, length and key flags
 * inside a workspace dialog. The controls are filled from the column either by the column
 * constructor or by setting DGColumn. Choosing a type fills in a preset length. Setting
 * WorkspaceDialog hooks its closing event. When the user presses OK, the handler checks the name.
 * For a column that has no data group, it also checks the name against the columns in DataGroup.
 * If a check fails it cancels the close; otherwise it writes every field back into the column
 * object. So DGColumn, and DataGroup for a new column, must be set before OK is pressed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.Base;

namespace PortalBuilder.PortalDialogs.EditDGColumn
{
    public class FrmEditColumn : System.Windows.Forms.UserControl, IEditDGColumnDialog
    {
        private System.Windows.Forms.Panel pnlCenter;
        private System.Windows.Forms.Panel pnlList;
        private System.Windows.Forms.Panel pnlCommands;
        private System.Windows.Forms.TextBox txtColumnLength;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel3;
        private obleRix.IDEControls.oXMultilangCheckBox chkIsForegin;
        private obleRix.IDEControls.oXMultilangCheckBox chkIsPrimary;
        private System.Windows.Forms.ComboBox cmbColumnType;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel2;
        private System.Windows.Forms.TextBox txtColumnName;
        private PortalBuilder.IDEControls.oXMultilangLabel oXMultilangLabel1;    

        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// The column being edited. It is changed in place and only when OK passes validation.
        /// </summary>
        private IDGColumn m_DGColumn = null;
        private IWorkspaceDialog m_WorkspaceDialog = null;
        /// <summary>
        /// Read only when the duplicate-name check runs for a column that is not yet in a data
        /// group.
        /// </summary>
        private IDataGroup m_DataGroup = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pnlCenter = new System.Windows.Forms.Panel();
            this.pnlList = new System.Windows.Forms.Panel();
            this.txtColumnLength = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel3 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.chkIsForegin = new obleRix.IDEControls.oXMultilangCheckBox();
            this.chkIsPrimary = new obleRix.IDEControls.oXMultilangCheckBox();
            this.cmbColumnType = new System.Windows.Forms.ComboBox();
            this.oXMultilangLabel2 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.txtColumnName = new System.Windows.Forms.TextBox();
            this.oXMultilangLabel1 = new PortalBuilder.IDEControls.oXMultilangLabel();
            this.pnlCommands = new System.Windows.Forms.Panel();
            this.pnlCenter.SuspendLayout();
            this.pnlList.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlCenter
            // 
            this.pnlCenter.Controls.Add(this.pnlList);
            this.pnlCenter.Controls.Add(this.pnlCommands);
            this.pnlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlCenter.Location = new System.Drawing.Point(0, 0);
            this.pnlCenter.Name = "pnlCenter";
            this.pnlCenter.Size = new System.Drawing.Size(338, 131);
            this.pnlCenter.TabIndex = 2;
            // 
            // pnlList
            // 
            this.pnlList.Controls.Add(this.txtColumnLength);
            this.pnlList.Controls.Add(this.oXMultilangLabel3);
            this.pnlList.Controls.Add(this.chkIsForegin);
            this.pnlList.Controls.Add(this.chkIsPrimary);
            this.pnlList.Controls.Add(this.cmbColumnType);
            this.pnlList.Controls.Add(this.oXMultilangLabel2);
            this.pnlList.Controls.Add(this.txtColumnName);
            this.pnlList.Controls.Add(this.oXMultilangLabel1);
            this.pnlList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlList.Location = new System.Drawing.Point(0, 1);
            this.pnlList.Name = "pnlList";
            this.pnlList.Size = new System.Drawing.Size(338, 130);
            this.pnlList.TabIndex = 1;
            // 
            // txtColumnLength
            // 
            this.txtColumnLength.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColumnLength.Location = new System.Drawing.Point(165, 57);
            this.txtColumnLength.Name = "txtColumnLength";
            this.txtColumnLength.Size = new System.Drawing.Size(167, 21);
            this.txtColumnLength.TabIndex = 18;
            // 
            // oXMultilangLabel3
            // 
            this.oXMultilangLabel3.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel3.Location = new System.Drawing.Point(4, 60);
            this.oXMultilangLabel3.Name = "oXMultilangLabel3";
            this.oXMultilangLabel3.Size = new System.Drawing.Size(155, 18);
            this.oXMultilangLabel3.STR_ID = "STR_ColumnLength";
            this.oXMultilangLabel3.TabIndex = 17;
            this.oXMultilangLabel3.Text = "STR_ColumnLength";
            // 
            // chkIsForegin
            // 
            this.chkIsForegin.AutoSize = true;
            this.chkIsForegin.Location = new System.Drawing.Point(6, 104);
            this.chkIsForegin.Name = "chkIsForegin";
            this.chkIsForegin.Size = new System.Drawing.Size(145, 17);
            this.chkIsForegin.STR_ID = "STR_Is_Foregin_Key";
            this.chkIsForegin.TabIndex = 16;
            this.chkIsForegin.Text = "STR_Is_Foregin_Key";
            this.chkIsForegin.UseVisualStyleBackColor = true;
            // 
            // chkIsPrimary
            // 
            this.chkIsPrimary.AutoSize = true;
            this.chkIsPrimary.Location = new System.Drawing.Point(6, 81);
            this.chkIsPrimary.Name = "chkIsPrimary";
            this.chkIsPrimary.Size = new System.Drawing.Size(148, 17);
            this.chkIsPrimary.STR_ID = "STR_Is_Primary_Key";
            this.chkIsPrimary.TabIndex = 15;
            this.chkIsPrimary.Text = "STR_Is_Primary_Key";
            this.chkIsPrimary.UseVisualStyleBackColor = true;
            // 
            // cmbColumnType
            // 
            this.cmbColumnType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.cmbColumnType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColumnType.FormattingEnabled = true;
            this.cmbColumnType.Location = new System.Drawing.Point(165, 30);
            this.cmbColumnType.Name = "cmbColumnType";
            this.cmbColumnType.Size = new System.Drawing.Size(167, 21);
            this.cmbColumnType.TabIndex = 14;
            // 
            // oXMultilangLabel2
            // 
            this.oXMultilangLabel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel2.Location = new System.Drawing.Point(4, 36);
            this.oXMultilangLabel2.Name = "oXMultilangLabel2";
            this.oXMultilangLabel2.Size = new System.Drawing.Size(155, 18);
            this.oXMultilangLabel2.STR_ID = "STR_ColumnType";
            this.oXMultilangLabel2.TabIndex = 13;
            this.oXMultilangLabel2.Text = "STR_ColumnType";
            // 
            // txtColumnName
            // 
            this.txtColumnName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.txtColumnName.Location = new System.Drawing.Point(165, 3);
            this.txtColumnName.Name = "txtColumnName";
            this.txtColumnName.Size = new System.Drawing.Size(167, 21);
            this.txtColumnName.TabIndex = 12;
            // 
            // oXMultilangLabel1
            // 
            this.oXMultilangLabel1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.oXMultilangLabel1.Location = new System.Drawing.Point(4, 6);
            this.oXMultilangLabel1.Name = "oXMultilangLabel1";
            this.oXMultilangLabel1.Size = new System.Drawing.Size(155, 18);
            this.oXMultilangLabel1.STR_ID = "STR_ColumnName";
            this.oXMultilangLabel1.TabIndex = 11;
            this.oXMultilangLabel1.Text = "STR_ColumnName";
            // 
            // pnlCommands
            // 
            this.pnlCommands.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlCommands.Location = new System.Drawing.Point(0, 0);
            this.pnlCommands.Name = "pnlCommands";
            this.pnlCommands.Size = new System.Drawing.Size(338, 1);
            this.pnlCommands.TabIndex = 0;
            this.pnlCommands.Visible = false;
            // 
            // FrmEditColumn
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(215)))), ((int)(((byte)(215)))), ((int)(((byte)(215))))); ;
            this.Controls.Add(this.pnlCenter);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "FrmEditColumn";
            this.Size = new System.Drawing.Size(338, 131);
            this.pnlCenter.ResumeLayout(false);
            this.pnlList.ResumeLayout(false);
            this.pnlList.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// The type list is filled first, and the handler is attached after it. From then on, every
        /// change of selection resets the length box, including the selections made by the column
        /// constructor and by OnDGColumnChanged.
        /// </summary>
        public FrmEditColumn()
        {
            InitializeComponent();
            cmbColumnType.Items.AddRange(PortalBuilder.Model.ColumnDataType.GetSupportedTypes());
            cmbColumnType.SelectedIndexChanged += new EventHandler(cmbColumnType_SelectedIndexChanged);
        }

        /// <summary>
        /// Chaining to this() means the combo already holds its items and its handler before the
        /// type is selected. The length is then assigned after the type, so the column's stored
        /// length replaces the preset that the handler has just written.
        /// </summary>
        public FrmEditColumn(IDGColumn column)
            : this()
        {
            this.m_DGColumn = column;
            this.txtColumnName.Text = m_DGColumn.Name;           
            this.cmbColumnType.SelectedItem = m_DGColumn.DataType;
            this.txtColumnLength.Text = m_DGColumn.Length;
            this.chkIsForegin.Checked = m_DGColumn.IsForeignKey;
            this.chkIsPrimary.Checked = m_DGColumn.IsPrimaryKey;
        }

        ~FrmEditColumn()
        {
            m_DGColumn = null;
            this.m_DataGroup = null;
            this.m_WorkspaceDialog = null;
        }

        /// <summary>
        /// The length box gets a preset from the type text. "String" gives 50 and can be edited.
        /// "Int32" and "Float" give 4 and are locked. "FileType" and "ImageType" give 256 and are
        /// locked. "Boolean" and "DateTime" give an empty box and are locked. Any other type leaves
        /// the box's text and enabled state as the previous choice set them.
        /// </summary>
        private void cmbColumnType_SelectedIndexChanged(object sender, EventArgs e)
        {
            switch (cmbColumnType.Text)
            {
                case "String":
                    txtColumnLength.Text = "50";
                    txtColumnLength.Enabled = true;
                    break;

                case "Int32":
                case "Float":
                    txtColumnLength.Text = "4";
                    txtColumnLength.Enabled = false;
                    break;

                case "FileType":
                case "ImageType":
                    txtColumnLength.Text = "256";
                    txtColumnLength.Enabled = false;
                    break;

                case "Boolean":
                case "DateTime":
                    txtColumnLength.Text = "";
                    txtColumnLength.Enabled = false;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// True when the column already belongs to a data group. DGColumn must be non-null before
        /// this is read.
        /// </summary>
        private bool IsEditMode
        {
            get { return (m_DGColumn.DataGroup == null) ? false : true; }
        }

        #region IEditDGColumnDialog Members

        public IDGColumn DGColumn
        {
            get
            {
                return m_DGColumn;
            }
            set
            {
                // The controls are refreshed at once, so the value must not be null.
                m_DGColumn = value;
                this.OnDGColumnChanged();
            }
        }

        public IDataGroup DataGroup
        {
            get
            {
                return m_DataGroup;
            }
            set
            {
                m_DataGroup = value;
            }
        }

        #endregion

        #region IDialogContent Members

        public Control Control
        {
            get { return this; }
        }

        public IWorkspaceDialog WorkspaceDialog
        {
            get
            {
                return m_WorkspaceDialog;
            }
            set
            {
                // The handler is removed from the old dialog before the reference is replaced, so
                // each dialog holds at most one subscription. Without this, closing an earlier
                // dialog could still validate and write to this column.
                if (m_WorkspaceDialog != null) m_WorkspaceDialog.WorkspaceDialogClosing -= new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                m_WorkspaceDialog = value;
                if (m_WorkspaceDialog != null) m_WorkspaceDialog.WorkspaceDialogClosing += new WorkspaceDialogEventHandler(m_WorkspaceDialog_WorkspaceDialogClosing);
                this.OnWorkspaceDialogChanged();
            }
        }

        /// <summary>
        /// A fixed size, not taken from the control's current Size.
        /// </summary>
        public Size DialogSize
        {
            get { return new Size(338, 130); }
        }

        #endregion

        #region Private Members
            
        private void OnWorkspaceDialogChanged()
        {
            if (this.WorkspaceDialog != null)
            {
                this.WorkspaceDialog.Description = cydeNex.Language.GetString("STR_COLUMN_PROPERTIES");
                this.WorkspaceDialog.Title = cydeNex.Language.GetString("STR_COLUMN");
            }
        }

        /// <summary>
        /// The same order as the column constructor: the type is set before the length so that the
        /// stored length wins over the preset.
        /// </summary>
        private void OnDGColumnChanged()
        {
            this.txtColumnName.Text = m_DGColumn.Name;
            this.cmbColumnType.SelectedItem = m_DGColumn.DataType;
            this.txtColumnLength.Text = m_DGColumn.Length;
            this.chkIsForegin.Checked = m_DGColumn.IsForeignKey;
            this.chkIsPrimary.Checked = m_DGColumn.IsPrimaryKey;
        }

        private void m_WorkspaceDialog_WorkspaceDialogClosing(object sender, WorkspaceDialogEventArgs e)
        {
            // If an earlier handler has already cancelled the close, nothing here runs.
            if (e.Cancel) return;
            // Only OK checks and writes; any other button leaves the column untouched. The name
            // check is a factory command whose result is cast to bool, so that command must return
            // a boxed bool.
            if (e.Button == WorkspaceDialogButtons.OK)
            {
                //Befor Transfer
                if ((bool)tellaRio.Factory.ExecudeCommand("IsContainsInvalidChars", this.txtColumnName.Text))
                {
                    MessageBox.Show(cydeNex.Language.GetString("STR_COLUMN_INVALID_CHARS") + ": " + this.txtColumnName.Text);
                    e.Cancel = true;
                    return;
                }
                // A column that is already in a group skips the lookup, so its own current name
                // does not count as taken. The lookup treats null from the name indexer as meaning
                // the name is free.
                if (!IsEditMode)
                {
                    if (m_DataGroup.DGColumns[this.txtColumnName.Text] != null)
                    {
                        e.Cancel = true;
                        MessageBox.Show(cydeNex.Language.GetString("STR_COLUMN_NAME_EXSIST") + ": " + this.txtColumnName.Text);
                        return;
                    }
                }
                // Values are written only after both checks pass. The length is taken as it
                // appears even when the box is locked, so it stores the preset. Only the type text
                // is trimmed.
                m_DGColumn.Name = this.txtColumnName.Text;
                m_DGColumn.Length = this.txtColumnLength.Text;
                m_DGColumn.DataType = this.cmbColumnType.Text.Trim();
                m_DGColumn.IsPrimaryKey = this.chkIsPrimary.Checked;
                m_DGColumn.IsForeignKey = this.chkIsForegin.Checked;
            }
        }
        #endregion
    }
}
