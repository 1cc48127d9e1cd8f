using System;
using System.Collections.Generic;

namespace PortalBuilder.DataGroupDesigner
{

    public partial class ucDataGroupDesigner
	{
		#region Private Fields
		System.ComponentModel.IContainer components = null;
		private Model.IDataGroup m_DataGroup = null;
		#endregion


		#region Dispose
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#endregion


		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle10 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle11 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle12 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle13 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dataGroupGridView = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dataGroupGridView
            // 
            this.dataGroupGridView.BackgroundColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle10.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle10.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle10.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle10.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle10.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle10.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGroupGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle10;
            this.dataGroupGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridViewCellStyle11.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle11.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle11.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle11.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle11.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle11.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle11.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dataGroupGridView.DefaultCellStyle = dataGridViewCellStyle11;
            this.dataGroupGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGroupGridView.GridColor = System.Drawing.SystemColors.Control;
            this.dataGroupGridView.Location = new System.Drawing.Point(0, 0);
            this.dataGroupGridView.Name = "dataGroupGridView";
            dataGridViewCellStyle12.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle12.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle12.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            dataGridViewCellStyle12.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle12.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle12.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle12.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dataGroupGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle12;
            this.dataGroupGridView.RowHeadersWidth = 30;
            dataGridViewCellStyle13.SelectionBackColor = System.Drawing.SystemColors.GradientActiveCaption;
            dataGridViewCellStyle13.SelectionForeColor = System.Drawing.Color.White;
            this.dataGroupGridView.RowsDefaultCellStyle = dataGridViewCellStyle13;
            this.dataGroupGridView.Size = new System.Drawing.Size(490, 321);
            this.dataGroupGridView.TabIndex = 2;
            // 
            // ucDataGroupDesigner
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dataGroupGridView);
            this.Name = "ucDataGroupDesigner";
            this.Size = new System.Drawing.Size(490, 321);
            this.Load += new System.EventHandler(this.AddTable_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGroupGridView)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion


		#region Test Grid

		/// <summary>
		/// Creates the Columns of the Table.
		/// </summary>
		private void AddColumns()
		{
			System.Data.DataTable dt = new System.Data.DataTable();

			System.Windows.Forms.DataGridViewTextBoxColumn NameColumn =
						new System.Windows.Forms.DataGridViewTextBoxColumn();

			System.Windows.Forms.DataGridViewComboBoxColumn TypeColumn =
						new System.Windows.Forms.DataGridViewComboBoxColumn();

			System.Windows.Forms.DataGridViewTextBoxColumn LengthColumn
										= new System.Windows.Forms.DataGridViewTextBoxColumn();

			System.Windows.Forms.DataGridViewCheckBoxColumn NullsColumn =
						new System.Windows.Forms.DataGridViewCheckBoxColumn();

			System.Windows.Forms.DataGridViewCheckBoxColumn PrimKeyColumn =
						new System.Windows.Forms.DataGridViewCheckBoxColumn();

			System.Windows.Forms.DataGridViewCheckBoxColumn ForeignKeyColumn =
						new System.Windows.Forms.DataGridViewCheckBoxColumn();

			// Add Name Column
			NameColumn.HeaderText = PortalBuilder.IDE.cydeNex.Language.GetString("STR_GRID_COLUMN_NAME");
			NameColumn.Name = "Name";

			// Add Type Column
			TypeColumn.HeaderText = PortalBuilder.IDE.cydeNex.Language.GetString("STR_GRID_COLUMN_DATA_TYPE");
			TypeColumn.Items.Add("String");
			TypeColumn.Items.Add("Boolean");
			TypeColumn.Items.Add("Int32");
			TypeColumn.Items.Add("Float");
			TypeColumn.Items.Add("DateTime");
			TypeColumn.Items.Add("ImageType");
			TypeColumn.Items.Add("FileType");
			TypeColumn.DefaultCellStyle.NullValue = "String";
			TypeColumn.Name = "DataType";

			// Add Length Column
			LengthColumn.HeaderText = PortalBuilder.IDE.cydeNex.Language.GetString("STR_GRID_COLUMN_LENGTH");
			LengthColumn.Name = "Length";


			// Add Nulls Column
			NullsColumn.HeaderText = PortalBuilder.IDE.cydeNex.Language.GetString("STR_GRID_COLUMN_ALLOW_NULL");
			NullsColumn.Name = "AllowNull";

			// Add PrimKey Column
			PrimKeyColumn.HeaderText = PortalBuilder.IDE.cydeNex.Language.GetString("STR_GRID_COLUMN_PRIMARY_KEY");
			PrimKeyColumn.Name = "PrimaryKey";

            // Add ForeignKey Column
            ForeignKeyColumn.HeaderText = PortalBuilder.IDE.cydeNex.Language.GetString("STR_GRID_COLUMN_FOREIGN_KEY");
            ForeignKeyColumn.Name = "ForeignKey";


            dataGroupGridView.Columns.Add(PrimKeyColumn);
            dataGroupGridView.Columns.Add(NameColumn);
            dataGroupGridView.Columns.Add(TypeColumn);
            dataGroupGridView.Columns.Add(LengthColumn);
            dataGroupGridView.Columns.Add(NullsColumn);
            dataGroupGridView.Columns.Add(ForeignKeyColumn);
        }

        /// <summary>
        /// Fills the Table with Columns and Datarows.
        /// </summary>
        private void OnDataGroupChanged()
        {
            if (m_DataGroup != null)
                m_WorkspaceWindow.Title = m_DataGroup.Name;
            dataGroupGridView.Rows.Clear();
            dataGroupGridView.Columns.Clear();

			if (m_DataGroup != null)
			{
				AddColumns();

				if (m_DataGroup.DGColumns.Count != 0)
				{
					dataGroupGridView.Rows.Add(m_DataGroup.DGColumns.Count);
				}
                int count = 0;
                foreach (Model.IDGColumn col in m_DataGroup.DGColumns)
                {
                    dataGroupGridView["PrimaryKey", count].Value = col.IsPrimaryKey;
                    dataGroupGridView["Name", count].Value = col.Name;
                    dataGroupGridView["DataType", count].Value = col.DataType;
                    if (col.DataType == "String")
                        dataGroupGridView["Length", count].Value = col.Length;
                    dataGroupGridView["AllowNull", count].Value = col.AllowDBNull;
                    dataGroupGridView["ForeignKey", count].Value = col.IsForeignKey;
                    count++;
                }
			}

            OnSelectedGridObjectChanged();
		}

		#endregion 


		#region IModelDesigner Members


		public Model.IBaseModel Model
		{
			get
			{
				return m_DataGroup;
			}
			set
			{
				m_DataGroup = (Model.IDataGroup) value;
			}
		}

		public string ModelType
		{
			get
			{
				return "DataGroup";
			}

		}

		bool m_IsDirty = false;

		public bool IsDirty
		{
			get
			{
				return m_IsDirty;
			}
			set
			{
				m_IsDirty = value;
				OnDirtyChanged();
			}
		}

		bool m_IsReadOnly = false;

		public bool IsReadOnly
		{
			get
			{
				return m_IsReadOnly;
			}
			set
			{
				m_IsReadOnly = value;
			}
		}

		bool m_IsViewOnly = false;
		public bool IsViewOnly
		{
			get
			{
				return m_IsViewOnly;
			}
			set
			{
				m_IsViewOnly = value;
			}
		}

		bool m_IsNew = false;

		#endregion

		#region IModelDesigner Methods

		public bool AllowUndo
		{
			get
			{
				return false;
			}
		}

		public bool Undo()
		{
			return false;
		}

		public bool AllowRedo
		{
			get
			{
				return false;
			}
		}

		public bool Redo()
		{
			return false;
		}


		public bool AllowCut
		{
			get
			{
				return false;
			}
		}

		public bool Cut()
		{
			return false;
		}

		public bool AllowCopy
		{
			get
			{
				return false;
			}
		}

		public bool Copy()
		{
			return false;
		}

		public bool AllowPaste
		{
			get
			{
				return false;
			}
		}

		public bool Paste()
		{
			return false;
		}

		public bool AllowDelete
		{
			get
			{
				return true;
			}
		}

		public bool Delete()
		{
			return false;
		}

		public bool Save()
		{
			System.ComponentModel.CancelEventArgs de = new System.ComponentModel.CancelEventArgs(false);
			if (Saving != null)
				Saving(this, de);

			if (de.Cancel)
				return false;

            Model.IDataGroup dg = DataGroup;

            if (dg.Name.Contains(" ") || string.IsNullOrEmpty(dg.Name.Trim()))
            {
                System.Windows.Forms.MessageBox.Show(PortalBuilder.IDE.cydeNex.Language.GetString("STR_GROUP_NO_WHITE_SPACE"));
                return false;
            }
			
			this.m_DataGroup.Name = dg.Name;
			List<PortalBuilder.Model.IDGColumn> columns = new List<PortalBuilder.Model.IDGColumn>();
			
			if (dataGroupGridView.RowCount == 1)
			{
                System.Windows.Forms.MessageBox.Show(PortalBuilder.IDE.cydeNex.Language.GetString("STR_NO_COLUMNS"));
                return false;
			}

            for (int i = 0; i < dataGroupGridView.Rows.Count - 1; i++)
			{
				PortalBuilder.Model.IDGColumn dgc = new PortalBuilder.Model.DGColumn();
                string Name = "";
                
                if (dataGroupGridView["Name", i].Value != null)
                    Name = dataGroupGridView["Name", i].Value.ToString();

				if (dataGroupGridView["DataType", i].Value != null)
                    dgc.DataType = dataGroupGridView["DataType", i].Value.ToString();
				else
                    dgc.DataType = "String";

                if (dataGroupGridView["Name", i].Value == null || Name.Contains(" ") || string.IsNullOrEmpty(Name.Trim()) )
                {
                    System.Windows.Forms.MessageBox.Show(PortalBuilder.IDE.cydeNex.Language.GetString("STR_COLUMN_NO_WHITE_SPACE"));    
                    return false;
                }

                if (IsContainsInvalidChars(Name))
                {
                    System.Windows.Forms.MessageBox.Show(PortalBuilder.IDE.cydeNex.Language.GetString("STR_COLUMN_INVALID_CHARS") + ": " + dataGroupGridView["Name", i].Value.ToString());
                    return false;
                }

                dgc.Name = dataGroupGridView["Name", i].Value.ToString();
				int temp = 0;

                if (!dgc.DataType.Equals("String"))
					dataGroupGridView["Length", i].ReadOnly = true;
                else if (dataGroupGridView["Length", i].Value != null && int.TryParse(dataGroupGridView["Length", i].Value.ToString(), out temp))
                    dgc.Length = dataGroupGridView["Length", i].Value.ToString();
				else
					dgc.Length = "50";

				if (dataGroupGridView["AllowNull", i].Value != null)
				{
					dgc.AllowDBNull = (bool) dataGroupGridView["AllowNull", i].Value;
				}
				else
					dgc.AllowDBNull = false;

				if (dataGroupGridView["PrimaryKey", i].Value != null)
					dgc.IsPrimaryKey = (bool) dataGroupGridView["PrimaryKey", i].Value;
				else
					dgc.IsPrimaryKey = false;

				// PK is unique by definition and cannot
				// Allow Null
				if (dgc.IsPrimaryKey)
				{
					dgc.IsUnique = true;
					dgc.AllowDBNull = false;
				}

                if (dataGroupGridView["ForeignKey", i].Value != null)
                    dgc.IsForeignKey = (bool)dataGroupGridView["ForeignKey", i].Value;
                else
                    dgc.IsForeignKey = false;

				columns.Add(dgc);
			}

			this.m_DataGroup.DGColumns.Clear();
			foreach (PortalBuilder.Model.IDGColumn column in columns)
				m_DataGroup.AddColumn(column);

			if (Saved != null)
				Saved(this, System.EventArgs.Empty);

			IsDirty = false;
			return true;
		}

        private bool IsContainsInvalidChars(string columnName)
        {
            bool retVal = false;

            if (m_InvalidChars == null)
            {
                m_InvalidChars = new List<char>();
                m_InvalidChars.AddRange(System.IO.Path.GetInvalidPathChars());
                m_InvalidChars.AddRange(System.IO.Path.GetInvalidFileNameChars());
                m_InvalidChars.AddRange(new char[]{'-', '+', '`', '~', '!', '@', '#', '$', '%', '^', '&', '*', '(', ')', '-', '=', '\\', '|', '{', '}', ';', ':', '\'', '"', '/', '?', '.', '>', ',', '<' });
            }

            foreach (char c in m_InvalidChars)
            {
                if (columnName.IndexOf(c) >= 0)
                {
                    retVal = true;
                    break;
                }
            }

            return retVal;
        }

        private static List<char> m_InvalidChars = null;


		public event System.ComponentModel.CancelEventHandler Saving;

		public event System.EventHandler Saved;

		#endregion

        #region Properties

		public object SelectedElement
		{
			get { return m_DataGroup; }
			set { m_DataGroup = (Model.IDataGroup)value; }
		}

        #endregion

        IDE.IWorkspaceWindow m_WorkspaceWindow = null;
        public System.Windows.Forms.Control Control
        {
            get { return this; }
        }

        public IDE.IWorkspaceWindow WorkspaceWindow
        {
            get
            {
                return m_WorkspaceWindow;
            }
            set
            {
                if (m_WorkspaceWindow != null)
                {
                    m_WorkspaceWindow.WindowSelected -= new System.EventHandler(m_WorkspaceWindow_WindowSelected);
                    m_WorkspaceWindow.WindowDeselected -= new System.EventHandler(m_WorkspaceWindow_WindowDeselected);
                }

                m_WorkspaceWindow = value;

                if (m_WorkspaceWindow != null)
                {
                    m_WorkspaceWindow.WindowSelected += new System.EventHandler(m_WorkspaceWindow_WindowSelected);
                    m_WorkspaceWindow.WindowDeselected += new System.EventHandler(m_WorkspaceWindow_WindowDeselected);
                }
                
            }

        }
        void m_WorkspaceWindow_WindowDeselected(object sender, System.EventArgs e)
        {
            dataGroupGridView.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGroupGridView_CellValueChanged);
            dataGroupGridView.RowsAdded -= new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGroupGridView_RowsAdded);
            dataGroupGridView.RowsRemoved -= new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGroupGridView_RowsRemoved);

        }
        void m_WorkspaceWindow_WindowSelected(object sender, System.EventArgs e)
        {

            OnDataGroupChanged();
            SelectedObject = m_DataGroup;
            dataGroupGridView.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGroupGridView_CellValueChanged);
            dataGroupGridView.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGroupGridView_RowsAdded);
            dataGroupGridView.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGroupGridView_RowsRemoved);
        }

        public event System.EventHandler DirtyChanged;
        public void OnDirtyChanged()
        {
            if (DirtyChanged != null)
                DirtyChanged(this, System.EventArgs.Empty);
        }


        public bool CloseContent()
        {

            dataGroupGridView.CellValueChanged -= new System.Windows.Forms.DataGridViewCellEventHandler(this.dataGroupGridView_CellValueChanged);
            return true;
        }


        public System.Collections.IEnumerable GetObjects()
        {
            System.Collections.ArrayList alist = new System.Collections.ArrayList();

          
            alist.Add((PortalBuilder.IDE.oXWorkSpace.WorkSpace.Pads["PortalDataModelPad"] as PortalBuilder.IDE.IDatabaseTreePad).DataModel);
			
			alist.Add(m_DataGroup);
			alist.Add(m_DataGroup.DGColumns);
            return alist;

        }

        public event EventHandler SelectedGridObjectChanged;

        public object SelectedObject
        {
            get
            {
                return m_DataGroup;
            }
            set
            {
                m_DataGroup = (Model.IDataGroup)value;
                OnSelectedGridObjectChanged();
            }
        }

        private void OnSelectedGridObjectChanged()
        {
            if (SelectedGridObjectChanged != null)
                SelectedGridObjectChanged(this, EventArgs.Empty);
        }
        public bool IsNew
        {
            get
            {
                return m_IsNew;
            }
            set
            {
                m_IsNew = value;
            }
        }

        private void dataGroupGridView_CellValueChanged(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            IsDirty = true;
        }

        private void dataGroupGridView_RowsRemoved(object sender, System.Windows.Forms.DataGridViewRowsRemovedEventArgs e)
        {
            IsDirty = true;
        }

        private void dataGroupGridView_RowsAdded(object sender, System.Windows.Forms.DataGridViewRowsAddedEventArgs e)
        {
            IsDirty = true;
        }

        private PortalBuilder.IDE.PropertyGridValueEventHandler m_PropertyGridValueChanged;
        public PortalBuilder.IDE.PropertyGridValueEventHandler PropertyGridValueChanged
        {
            get
            {
                return m_PropertyGridValueChanged;
            }
        }

        private void OnPropertyGridValueChanged(object sender, PortalBuilder.IDE.PropertyGridValueChangedArgs e)
        {
            if (e.Instance is Model.IDataGroup)
                if (e.PropertyName == "Name")
                {
                    m_WorkspaceWindow.Title = e.NewValue.ToString();
                    IsDirty = true;
                }
             
        }


        private System.Windows.Forms.DataGridView dataGroupGridView;
	}
}
