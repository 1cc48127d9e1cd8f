namespace PortalBuilder.Editors.DGFilter
{
    partial class ucDBCriteriaItem
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.Container components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            m_DBCriteriaItem = null;
            m_DataGroup = null;
            if( disposing )
            {
                if ( components != null )
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlValue = new System.Windows.Forms.Panel();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnRemove = new System.Windows.Forms.Button();
            this.cmbValueOperator = new System.Windows.Forms.ComboBox();
            this.cmbColumnName = new System.Windows.Forms.ComboBox();
            this.cmbOperator = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // pnlValue
            // 
            this.pnlValue.Location = new System.Drawing.Point(316, 8);
            this.pnlValue.Name = "pnlValue";
            this.pnlValue.Size = new System.Drawing.Size(165, 21);
            this.pnlValue.TabIndex = 7;
            // 
            // btnAdd
            // 
            this.btnAdd.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 215 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ) );
            this.btnAdd.Font = new System.Drawing.Font( "Verdana", 8F, System.Drawing.FontStyle.Bold );
            this.btnAdd.Location = new System.Drawing.Point(514, 8);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(24, 23);
            this.btnAdd.TabIndex = 9;
            this.btnAdd.Text = "+";
            this.btnAdd.UseVisualStyleBackColor = false;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnRemove
            // 
            this.btnRemove.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 215 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ) );
            this.btnRemove.Font = new System.Drawing.Font( "Verdana", 8F, System.Drawing.FontStyle.Bold );
            this.btnRemove.Location = new System.Drawing.Point(488, 8);
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(24, 23);
            this.btnRemove.TabIndex = 8;
            this.btnRemove.Text = "-";
            this.btnRemove.UseVisualStyleBackColor = false;
            this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
            // 
            // cmbValueOperator
            // 
            this.cmbValueOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbValueOperator.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.cmbValueOperator.ItemHeight = 13;
            this.cmbValueOperator.Location = new System.Drawing.Point(240, 8);
            this.cmbValueOperator.Name = "cmbValueOperator";
            this.cmbValueOperator.Size = new System.Drawing.Size(73, 21);
            this.cmbValueOperator.TabIndex = 6;
            this.cmbValueOperator.SelectedIndexChanged += new System.EventHandler(this.cmbValueOperator_SelectedIndexChanged);
            // 
            // cmbColumnName
            // 
            this.cmbColumnName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbColumnName.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.cmbColumnName.ItemHeight = 13;
            this.cmbColumnName.Location = new System.Drawing.Point(84, 8);
            this.cmbColumnName.Name = "cmbColumnName";
            this.cmbColumnName.Size = new System.Drawing.Size(152, 21);
            this.cmbColumnName.Sorted = true;
            this.cmbColumnName.TabIndex = 5;
            this.cmbColumnName.SelectedIndexChanged += new System.EventHandler(this.cmbColumnName_SelectedIndexChanged);
            // 
            // cmbOperator
            // 
            this.cmbOperator.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbOperator.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.cmbOperator.ItemHeight = 13;
            this.cmbOperator.Items.AddRange(new object[] {
            "AND",
            "OR"});
            this.cmbOperator.Location = new System.Drawing.Point(3, 8);
            this.cmbOperator.Name = "cmbOperator";
            this.cmbOperator.Size = new System.Drawing.Size(75, 21);
            this.cmbOperator.TabIndex = 10;
            this.cmbOperator.SelectedIndexChanged += new System.EventHandler(this.cmbOperator_SelectedIndexChanged);
            // 
            // ucDBCriteriaItem
            // 
            this.BackColor = System.Drawing.Color.FromArgb( ( (int)( ( (byte)( 215 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ), ( (int)( ( (byte)( 215 ) ) ) ) );
            this.Controls.Add( this.cmbOperator );
            this.Controls.Add( this.btnAdd );
            this.Controls.Add( this.cmbColumnName );
            this.Controls.Add( this.cmbValueOperator );
            this.Controls.Add( this.pnlValue );
            this.Controls.Add( this.btnRemove );
            this.Font = new System.Drawing.Font( "Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ( (byte)( 0 ) ) );
            this.Name = "ucDBCriteriaItem";
            this.Size = new System.Drawing.Size(544, 38);
            this.Load += new System.EventHandler(this.ucCriteria_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
