/*
 * Grid field that adds an ImageCell thumbnail to each cell and centres the cell, passing the
 * string form of the bound DataField value as the FileID.
 */
using System;
using PortalBuilder.ASP;
using System.Web.UI.WebControls;
using System.Web.UI;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    public class ImageThumbnailColumn : BoundField
    {
        public ImageThumbnailColumn() : base() { }

        protected override void OnDataBindField(object sender, EventArgs e)
        {
            DataControlFieldCell cell = sender as DataControlFieldCell;

            ImageCell ic = new ImageCell();

            if (cell != null)
            {
                object value =
                    DataBinder.GetPropertyValue(DataBinder.GetDataItem(cell.Parent), DataField);

                // A row without a value shows no thumbnail.
                if (value == null)
                    return;

                // DBNull is not null, so it reaches this line and gives an empty FileID, since its
                // string form is empty.
                ic.FileID = value.ToString();

                cell.HorizontalAlign = HorizontalAlign.Center;

                cell.Controls.Add(ic);
            }
        }
    }
}
