/*
 * Totals chosen grid columns into the grid's footer. The constructor turns the footer on and hooks
 * RowDataBound. Each data row then adds its value in every registered column to that column's
 * GridViewSummary. When the footer row binds, each summary's Value is written into the cell of the
 * matching bound column, and the summary is reset. Summaries must be registered before the grid
 * binds, because rows that are already bound are not seen again.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;

/// <summary>
/// Adds a summary row to a grid: its footer shows, under each registered column, the sum,
/// average or count of the column's values in the bound rows.
/// </summary>
public class GridViewHelper
{
    private GridView m_GridView;
    private GridViewSummaryList m_GeneralSummaries = new GridViewSummaryList();
    private TableItemStyle m_Style = null;

    public GridViewHelper(GridView grid)
    {
        m_GridView = grid;
        // RowDataBound fires for the footer row only when the footer is shown, so without this
        // line the totals would have no row to go in.
        m_GridView.ShowFooter = true;
        m_GridView.RowDataBound += new GridViewRowEventHandler(GridView_RowDataBound);
    }

    public TableItemStyle Style
    {
        get { return m_Style; }
        set { m_Style = value; }
    }

    public GridViewSummaryList GeneralSummaries
    {
        get { return m_GeneralSummaries; }
    }

    public GridViewSummary RegisterSummary(string column, SummaryOperation operation)
    {
        GridViewSummary summary = new GridViewSummary(column, operation);
        m_GeneralSummaries.Add(summary);
        return summary;
    }

    private void GridView_RowDataBound(object sender, GridViewRowEventArgs e)
    {
        if (e.Row.RowType == DataControlRowType.DataRow)
        {
            // DataBinder.Eval looks up the summary's column by name on the row's data item, such
            // as a field of a DataRowView.
            foreach (GridViewSummary summary in m_GeneralSummaries)
                summary.AddValue(DataBinder.Eval(e.Row.DataItem, summary.Column));
        }
        else if (e.Row.RowType == DataControlRowType.Footer)
        {
            if (m_Style != null)
                e.Row.ApplyStyle(m_Style);
            foreach (GridViewSummary summary in m_GeneralSummaries)
            {
                int index = ColumnIndex(summary.Column);
                if (index >= 0 && index < e.Row.Cells.Count)
                    e.Row.Cells[index].Text = Convert.ToString(summary.Value);
                // The summary is reset after it is written, so the next DataBind totals from zero
                // instead of adding onto the previous sums.
                summary.Reset();
            }
        }
    }

    /// <summary>
    /// Matches only BoundField columns by DataField, ignoring case. For a template column or an
    /// unknown name this returns -1, and that summary is shown in no cell.
    /// </summary>
    private int ColumnIndex(string column)
    {
        for (int i = 0; i < m_GridView.Columns.Count; i++)
        {
            BoundField field = m_GridView.Columns[i] as BoundField;
            if (field != null && string.Compare(field.DataField, column, true) == 0)
                return i;
        }
        return -1;
    }
}

/// <summary>
/// Rows of a grid grouped under one name.
/// </summary>
public class GridViewGroup
{
    private string m_Name;

    public GridViewGroup(string name)
    {
        m_Name = name;
    }

    public string Name
    {
        get { return m_Name; }
    }
}

/// <summary>
/// The running summary of one column: the sum, average or count of the values added.
/// </summary>
public class GridViewSummary
{
    private string m_Column;
    private SummaryOperation m_Operation;
    private decimal m_Sum = 0;
    private int m_Count = 0;

    public GridViewSummary(string column, SummaryOperation operation)
    {
        m_Column = column;
        m_Operation = operation;
    }

    public string Column
    {
        get { return m_Column; }
    }

    public void AddValue(object value)
    {
        // Null and DBNull are skipped: they add to neither the sum nor the count.
        if (value == null || value == DBNull.Value)
            return;
        decimal number;
        // A value that doesn't parse as a decimal still raises the count but adds nothing to the
        // sum. For example, 10, "x" and 20 give a sum of 30, a count of 3 and an Avg of 10.
        if (decimal.TryParse(Convert.ToString(value), out number))
            m_Sum += number;
        m_Count++;
    }

    public object Value
    {
        get
        {
            switch (m_Operation)
            {
                case SummaryOperation.Count: return m_Count;
                // With a count of zero this returns a boxed int 0; otherwise it returns a decimal
                // quotient. For example, 10, 20 and 25 give 55 / 3.
                case SummaryOperation.Avg: return m_Count == 0 ? 0 : m_Sum / m_Count;
                default: return m_Sum;
            }
        }
    }

    public void Reset()
    {
        m_Sum = 0;
        m_Count = 0;
    }
}
