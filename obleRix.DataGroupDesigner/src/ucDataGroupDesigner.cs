/*
 * Hosts the column grid as a docked user control for one data group. Setting DataGroup stores the
 * model and at once rebuilds the grid columns and rows from it, while TableName only mirrors its
 * value into the control's Text.
 */
using System;
using System.Windows.Forms;

namespace PortalBuilder.DataGroupDesigner
{
    public partial class ucDataGroupDesigner : System.Windows.Forms.UserControl, PortalBuilder.IDE.IDataGroupModelDesigner
    {

        #region Private Fields

        private String m_TableName;

        #endregion

        #region Ctor



        public ucDataGroupDesigner()
        {
			// This call is required by the Windows.Forms Designer.
            InitializeComponent();

            this.Text = TableName;

            this.Dock = System.Windows.Forms.DockStyle.Fill;

			// Add any constructor code after InitializeComponent call	
             m_PropertyGridValueChanged += new PortalBuilder.IDE.PropertyGridValueEventHandler(OnPropertyGridValueChanged);
        }

        #endregion

        /// <summary>
        /// InitializeComponent subscribes this to Load, so removing it means removing that
        /// subscription too.
        /// </summary>
        private void AddTable_Load(object sender, EventArgs e)
        {
        }

        #region Properties

		/// <value>Name of the Group</value>
		public String TableName
        {
			get
            {
				return m_TableName;
            }
			set
            {
				m_TableName = value;
                this.Text = m_TableName;
            }
        }

		/// <value>The datagroup used by the designer as the model</value>
		public PortalBuilder.Model.IDataGroup DataGroup
        {
			get
            {
				return m_DataGroup;
            }
			set
            {
				m_DataGroup = value;
				// OnDataGroupChanged sets m_WorkspaceWindow.Title first, so WorkspaceWindow must
				// be assigned before this setter runs.
				OnDataGroupChanged();
            }
        }
        #endregion //Properties
    }
}
