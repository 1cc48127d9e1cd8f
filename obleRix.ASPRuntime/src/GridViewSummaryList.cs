/*
 * A list of grid summaries that can be looked up by column name, through the indexer or
 * FindSummaryByColumn.
 */
using System;
using System.Collections.Generic;
using System.Web.UI.WebControls;
using PortalBuilder.Model;
/// <summary>
/// GridViewSummaryList
/// </summary>
public class GridViewSummaryList :  List<GridViewSummary>
{

    public GridViewSummary this[string name]
    {
        get
        {
            return  this.FindSummaryByColumn(name);
        }
    }
    public GridViewSummary FindSummaryByColumn(string columnName)
    {
        foreach (GridViewSummary s in this)
        {
            // Compares without case by lowercasing both names; the first match wins, and null is
            // returned when none match.
            if (s.Column.ToLower() == columnName.ToLower())
                return s;
        }
        return null;
    }
}
