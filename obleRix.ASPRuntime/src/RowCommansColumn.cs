/*
 * Builds a grid column whose data cells each hold a one-row table of links, one link for each row
 * action that passes the permission check for the grid's page. Confirm actions become confirmation
 * buttons built from the action, the owning control and the row index. Other actions become links
 * that run an inline postback naming the action and the row. Each initialized cell also resets the
 * column width to 75 pixels per shown action and sets the localized header text.
 */
#region

using System;
using System.Text;
using System.Web.UI.WebControls;
using System.Web.UI;

#endregion

namespace PortalBuilder.ASP
{
  public class RowCommansColumn : DataControlField
  {
    private Model.IPortalGridViewRowActions GridView;
    private int initializedCellCount = 0;

    /// <summary>
    /// Borders are copied from gridModel only when it is non-null and draws grid lines, so copies
    /// made by CreateField keep default borders.
    /// </summary>
    public RowCommansColumn(Model.IPortalGridViewRowActions gv, BaseGridView gridModel)
    {
      ControlStyle.Width = 125;
      ItemStyle.Width = Unit.Pixel(75);
      ItemStyle.Height = Unit.Pixel(25);
      ItemStyle.Font.Name = "Arial";
      ItemStyle.Font.Size = System.Web.UI.WebControls.FontUnit.Point(8);
      ItemStyle.ForeColor = System.Drawing.Color.Blue;
      HeaderStyle.Font.Name = "Arial";
      HeaderStyle.Font.Size = System.Web.UI.WebControls.FontUnit.Point(8);
      GridView = gv;
      if (gridModel != null && gridModel.GridLines != GridLines.None)
      {
        ItemStyle.BorderColor = gridModel.BorderColor;
        ItemStyle.BorderStyle = gridModel.BorderStyle;
        ItemStyle.BorderWidth = gridModel.BorderWidth;

        HeaderStyle.BorderColor = gridModel.BorderColor;
        HeaderStyle.BorderStyle = gridModel.BorderStyle;
        HeaderStyle.BorderWidth = gridModel.BorderWidth;
      }
    }

    ~RowCommansColumn()
    {
    }

    public override void InitializeCell(DataControlFieldCell cell,
                                        DataControlCellType cellType,
                                        DataControlRowState rowState,
                                        int rowIndex)
    {
      base.InitializeCell(cell, cellType, rowState, rowIndex);
      // Removes whatever the base call put in the cell, so only the action table remains.
      cell.Controls.Clear();
      // A negative rowIndex, as for header and footer cells, leaves the cell empty.
      if (rowIndex < 0)
        return;
      var table = new Table();
      var row1 = new TableRow();
      row1.Font.CopyFrom(ItemStyle.Font);
      row1.ForeColor = ItemStyle.ForeColor;
      table.Rows.Add(row1);
      var j = 0;
      foreach (Model.IPortalGridViewRowAction rAction in GridView.RowActions)
      {
        if (!HasPermission(rAction))
          continue;

        j++;
        var cell2 = new TableCell();
        cell2.Wrap = false;

        if (rAction is Model.IPortalGridViewRowActionConfirm)
        {
          var btn =
            new RowButtonConfirm(rAction as Model.IPortalGridViewRowActionConfirm, Control, rowIndex);
          // Uses the raw Text when STR_ID is null or empty; otherwise the text is looked up by
          // STR_ID. The trailing space keeps adjacent links apart.
          if (String.IsNullOrEmpty(rAction.STR_ID))
            btn.Text = rAction.Text;
          else
            btn.Text = PortalBuilder.Proxy.oXPortalProxy.Proxy.Language.GetString(rAction.STR_ID);
          btn.Text += " ";
          btn.Font.Underline = true;
          btn.Width = Unit.Pixel(50);
          cell2.Controls.Add(btn);
        }
        else
        {
          var btn= new RowButton();
        
          if (String.IsNullOrEmpty(rAction.STR_ID))
            btn.Text = rAction.Text;
          else
            btn.Text = PortalBuilder.Proxy.oXPortalProxy.Proxy.Language.GetString(rAction.STR_ID);
          btn.Text += " ";
          btn.Font.Underline = true;
          btn.Width = Unit.Pixel(50);
          // The argument joins model name and row with "$": action "Edit" in row 3 gives "Edit$3".
          btn.NavigateUrl = ASPHelper.GetInlineDoPostBack(Control, rAction.ModelName + "$" + rowIndex);
          cell2.Controls.Add(btn);
        }
        
        row1.Cells.Add(cell2);
      }
      cell.Controls.Add(table);

      // Three permitted actions give 225 pixels and none give 0. Every row writes the same shared
      // styles, so the last initialized row decides the width.
      var width = j * 75;
      ItemStyle.Width = Unit.Pixel(width);
      HeaderStyle.Width = Unit.Pixel(width);
      // Mono's field reports every header change to its grid, which binds its rows again, so
      // the header is set only when it differs.
      string header = PortalBuilder.Proxy.oXPortalProxy.Proxy.Language.GetString("STR_ROW_ACTIONS");
      if (HeaderText != header)
        HeaderText = header;
      initializedCellCount += 1;
    }

    /// <summary>
    /// The copy shares the same action source but gets no border styling.
    /// </summary>
    protected override DataControlField CreateField()
    {
      return new RowCommansColumn(GridView, null);
    }

    protected virtual bool HasPermission(Model.IPortalGridViewRowAction rAction)
    {
      // The page is the grid's parent as an IPortalPage, or null if the parent is some other
      // control.
      var page = (GridView as Control).Parent as Model.IPortalPage;
      return welveNor.ProcessHandler.HasPermission(rAction.Process, rAction.Node, rAction.Transition, page);
    }
  }
}
