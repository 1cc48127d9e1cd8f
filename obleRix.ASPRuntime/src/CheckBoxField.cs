/*
 * Grid field that shows a bound value as a disabled check box. When the cell already holds a
 * TextBox as its first control, it writes the value's text into that box for editing instead.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;


namespace PortalBuilder.ASP
{
    public class CheckBoxField : BoundField
    {
        protected override void OnDataBindField(object sender, EventArgs e)
        {
            DataControlFieldCell cell = sender as DataControlFieldCell;

            CheckBox cb = new CheckBox();

            cb.Enabled = false;

            if (cell != null)
            {
                object value =
                    DataBinder.GetPropertyValue(DataBinder.GetDataItem(cell.Parent), DataField);

                // A missing field (null) throws; a database NULL shows an unchecked box.
                if (value == null)
                    throw new Exception("No value found");

                // boolean to be edite
                if (cell.Controls.Count > 0)
                {
                    TextBox tb = cell.Controls[0] as TextBox;

                    if (tb != null)

                        tb.Text = value.ToString();
                }
                else
                    cb.Checked = value != DBNull.Value && System.Convert.ToBoolean(value.ToString());


                cell.HorizontalAlign = HorizontalAlign.Center;

                cell.Controls.Add(cb);
            }

        }
    }
}
