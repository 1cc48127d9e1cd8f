/*
 * Shows a data group's columns as a checkable list inside a titled group control, with a localized
 * "all" entry always at index 0. Checking that entry checks every column, and unchecking it clears
 * them all. The exception is when the handler itself unchecks "all" because one column was
 * cleared; m_SyncingAll marks that case. Every check change, including each one the cascade
 * causes, is forwarded to the host through ColumnChecked. GetSelectedItems and CheckItem read and
 * set columns by their displayed names.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using PortalBuilder.Model;

namespace PortalBuilder.DataViewGroupDesigner
{
    public class TableListBox : UserControl
    {
        private IDataGroup m_DataGroup;
        /// <summary>
        /// Set only while the handler unchecks "all" after a column is cleared, so that this
        /// unchecking doesn't also clear the remaining columns.
        /// </summary>
        private Boolean m_SyncingAll;

        public IDataGroup DataGroup
        {
            get { return m_DataGroup; }
            set { m_DataGroup = value; }
        }
        private IContainer components = null;
        public TableListBox()
        {
            InitializeComponent();
        }
        /// <summary>
        /// The "all" entry goes in first so index 0 holds it; columns follow in DGColumns order,
        /// each tagged with its IDGColumn.
        /// </summary>
        public TableListBox(IDataGroup dataGroup)
        {
            InitializeComponent();
            m_DataGroup = dataGroup;
            oXGroup.Text = dataGroup.Name;
            oXGroup.ActivRender.TitleFillColor = SystemColors.ActiveCaption;
            oXGroup.ActivRender.TitleFillColor1 = Color.White;
            String allCaption = IDE.cydeNex.Language.GetString("STR_ALL");
            ListViewItem item1 = new ListViewItem(allCaption);
            lstTableListBox.Items.Add(item1);
            lstTableListBox.Items[0].Checked = false;
            foreach (IDGColumn idgCol in dataGroup.DGColumns)
            {
                ListViewItem item = new ListViewItem(idgCol.Name);
                item.Tag = idgCol;
                lstTableListBox.Items.Add(item);
            }
        }
        public event ItemCheckedEventHandler ColumnChecked;

        public List<String> GetSelectedItems()
        {
            List<String> result = new List<String>();
            foreach (ListViewItem item in lstTableListBox.Items)
            {
                // Index 0 is skipped so the "all" entry is never returned; names keep list order.
                if (item.Checked && (item != lstTableListBox.Items[0]))
                    result.Add(item.Text);
            }
            return result;
        }
        public void CheckItem(String text, Boolean value)
        {
            foreach (ListViewItem item in lstTableListBox.Items)
            {
                // Every item with matching text is set, and each change runs the ItemChecked
                // handler and its cascade.
                if (item.Text == text) item.Checked = value;
            }
        }

        private void lstTableListBox_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            String allCaption = IDE.cydeNex.Language.GetString("STR_ALL");
            if (e.Item == lstTableListBox.Items[0])
            {
                if (e.Item.Checked)
                {
                    foreach (ListViewItem item in lstTableListBox.Items)
                    {
                        if(item != lstTableListBox.Items[allCaption])
                            item.Checked = true;
                    }
                }
                else if (!m_SyncingAll)
                {
                    foreach (ListViewItem item in lstTableListBox.Items)
                    {
                        if (item != lstTableListBox.Items[allCaption])
                            item.Checked = false;
                    }
                }
            }
            else
            {
                // Clearing one of three checked columns leaves two checked and "all" unchecked.
                // Checking a column never re-checks "all", even when every column ends up checked.
                if (!e.Item.Checked)
                {
                    m_SyncingAll = true;
                    lstTableListBox.Items[0].Checked = false;
                    m_SyncingAll = false;
                }
            }

            // Setting Checked above re-enters this handler synchronously, so the host gets each
            // cascaded column's event before the event for the item that started it.
            if (ColumnChecked != null)
                ColumnChecked(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.oXGroup = new PortalBuilder.IDEControls.oXGroupControl();
            this.lstTableListBox = new System.Windows.Forms.ListView();
            this.oXGroup.SuspendLayout();
            this.SuspendLayout();
            // 
            // oXGroup
            // 
            this.oXGroup.Controls.Add(this.lstTableListBox);
            this.oXGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.oXGroup.Location = new System.Drawing.Point(0, 0);
            this.oXGroup.Name = "oXGroup";
            this.oXGroup.Size = new System.Drawing.Size(233, 200);
            this.oXGroup.STRING_ID = "";
            this.oXGroup.TabIndex = 0;
            this.oXGroup.TabStop = false;
            this.oXGroup.Text = "oXGroupControl1";
            this.oXGroup.TextAlignment = System.Drawing.StringAlignment.Center;
            this.oXGroup.TextLineAlignment = System.Drawing.StringAlignment.Center;
            this.oXGroup.TitleAligment = PortalBuilder.IDEControls.TitleBoxAligment.Left;
            this.oXGroup.TitleHeight = 25;
            // 
            // lstTableListBox
            // 
            this.lstTableListBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lstTableListBox.CheckBoxes = true;
            this.lstTableListBox.Location = new System.Drawing.Point(1, 27);
            this.lstTableListBox.Name = "lstTableListBox";
            this.lstTableListBox.Size = new System.Drawing.Size(230, 173);
            this.lstTableListBox.TabIndex = 0;
            this.lstTableListBox.UseCompatibleStateImageBehavior = false;
            this.lstTableListBox.View = System.Windows.Forms.View.List;
            this.lstTableListBox.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.lstTableListBox_ItemChecked);
            // 
            // TableListBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.oXGroup);
            this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.Name = "TableListBox";
            this.Size = new System.Drawing.Size(233, 200);
            this.oXGroup.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private PortalBuilder.IDEControls.oXGroupControl oXGroup;
        private System.Windows.Forms.ListView lstTableListBox;
    }
}
