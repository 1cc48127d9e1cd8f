/*
 * Grid field that puts a check box in each data row; clicking it posts "Select$<row>" to the grid,
 * the command argument GridView uses to select a row. A box starts checked only when its row index
 * equals the grid's SelectedIndex, and it is reset to that rule before each render, so after a
 * selection change just one row shows checked.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;
using System.Collections.Specialized;
using PortalBuilder.Proxy;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class SelectColumn : DataControlField
    {
        public SelectColumn()
        {
            this.ItemStyle.Width = Unit.Pixel(25);
            this.HeaderStyle.Width = Unit.Pixel(25);
            this.ControlStyle.Width = Unit.Pixel(25);
        }
        protected BaseGridView GridView
        {
            get
            {
                
                return Control as BaseGridView;
            }
        }

        public override void ExtractValuesFromCell(IOrderedDictionary dictionary, DataControlFieldCell cell, DataControlRowState rowState, bool includeReadOnly)
        {
            base.ExtractValuesFromCell(dictionary, cell, rowState, includeReadOnly);
            
        }

        public override bool Initialize(bool sortingEnabled, Control control)
        {
            return base.Initialize(sortingEnabled, control);
        }

        public override void InitializeCell(DataControlFieldCell cell, DataControlCellType cellType , DataControlRowState rowState, int rowIndex)
        {
            base.InitializeCell(cell, cellType, rowState, rowIndex);
            // The cell's controls are cleared so it holds only the check box; cells with a
            // negative row index are left without one.
            cell.Controls.Clear();
            if (rowIndex <0)
                return ;
            SelectCheckBox chk = new SelectCheckBox(GridView,rowIndex);
            // Requesting a postback reference makes the page render the __doPostBack function that
            // the onclick text calls.
            String postBackReference = this.Control.Page.ClientScript.GetPostBackEventReference(this.Control, "");

            chk.ID = "SelectRow" + rowIndex.ToString();
            // For row 3 the box gets the ID SelectRow3 and the onclick text javascript:
            // __doPostBack('<grid id>','Select$3');.
            String strDoPostBack = ASPHelper.GetInlineDoPostBack(this.Control, "Select$" + rowIndex.ToString());
            chk.Attributes.Add("onclick", strDoPostBack);
            cell.Controls.Add(chk);
            if (rowIndex == GridView.SelectedIndex)
            {
                chk.Checked = true;
            }


        }


        protected override DataControlField CreateField()
        {
            // Returns a new SelectColumn, so copies of the field made through CreateField keep
            // this type.
            return new SelectColumn();
        }
    }

    public class SelectCheckBox : CheckBox
    {
        private BaseGridView m_GridView = null;
        private int m_RowIndex = -1;
        public SelectCheckBox(BaseGridView gridView, int rowIndex)
        {
            m_GridView = gridView;
            this.EnsureID();
            m_RowIndex = rowIndex;
        }
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
        }
        protected override void OnPreRender(EventArgs e)
        {

            // Check state is recomputed before rendering so it reflects a selection made during
            // postback handling after the cell was built.
            if (m_GridView.SelectedIndex == m_RowIndex)
                this.Checked = true;
            else
                this.Checked = false;
            base.OnPreRender(e);
        }

        public void RaisePostBackEvent(string eventArgument)
        {
            if (m_GridView != null)
                ((IPostBackEventHandler)m_GridView).RaisePostBackEvent(eventArgument);
        }
    }

   
}
