/*
 * Multi-select list box for picking columns of one data group. FillDGColumns clears the list,
 * remembers the group and adds its columns, skipping default columns unless ShowInternalColumns is
 * set; changing that flag refills the list from the remembered group. The selection is read back
 * as one column or as a new list of all selected columns.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using PortalBuilder.Model;
using PortalBuilder.IDE;

namespace PortalBuilder.PortalDialogs.SelectDataColumn
{
    public partial class ColumnListBox : ListBox
    {
        bool m_ShowInternalColumns = false;
        IDataGroup m_DataGroup = null;
        public ColumnListBox()
        {
            InitializeComponent();
            this.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
        }

        ~ColumnListBox()
        {
            this.Items.Clear();
        }

        public void FillDGColumns(IDataGroup dg)
        {
            this.Items.Clear();
            m_DataGroup = dg;

            // A null group still replaces the remembered one, so the list stays empty even if
            // ShowInternalColumns is toggled later.
            if (dg == null)
                return;

            foreach (IDGColumn col in dg.DGColumns)
            {
                if (ShowInternalColumns)
                    this.Items.Add(col);
                else if (!DataGroup.DefaultColumns.IsDefaultColumn(col.Name))
                    this.Items.Add(col);
            }
        }

        public bool HasSelectedColumns
        {
            get { return SelectedItems.Count > 0; }
        }

        public IDGColumn SelectedDGColumn
        {
            get { return SelectedItem as IDGColumn; }
        }

        public List<IDGColumn> DGColumns
        {
            get 
            {
                List<IDGColumn> cols = new List<IDGColumn>();
                // Each selected item is cast to IDGColumn, which holds because FillDGColumns adds
                // only columns.
                foreach (IDGColumn col in SelectedItems)
                    cols.Add(col);

                return cols;
            }
        }

        public bool ShowInternalColumns
        {
            get { return m_ShowInternalColumns; }
            set 
            { 
                m_ShowInternalColumns = value;
                FillDGColumns(m_DataGroup);
            }
        }
    }
}
