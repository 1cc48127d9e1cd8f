/*
 * Declares callbacks for grid footer, group and summary handling, plus the summary operations:
 * sum, average, count, or custom.
 */
using System.Web.UI.WebControls;

public delegate void FooterEvent (GridViewRow row);
public delegate void GroupEvent (string groupName, object[] values, GridViewRow row);
public delegate void CustomSummaryOperation (string column, string groupName, object value);
public enum SummaryOperation:int
{
	Sum,
	Avg,
	Count,
	Custom
}
public delegate object SummaryResultMethod(string  column, string groupName);
