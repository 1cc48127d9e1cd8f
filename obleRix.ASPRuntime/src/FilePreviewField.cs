/*
 * A grid column that shows each row's file through a FileCell instead of the bound text.
 */
using System;
using System.Web.UI.WebControls;
using System.Web.UI;


namespace PortalBuilder.ASP
{
    /// <summary>
    /// 文件预览列
    /// </summary>
    public class FilePreviewField : BoundField
    {
        public FilePreviewField()
            :base()
        {
        }

        /// <summary>
        /// Runs once per data-bound cell. The DataField value of the row's data item becomes the
        /// FileCell's FileID (42 becomes "42"), and the cell is centered. The base method is not
        /// called, so no formatted text is written.
        /// </summary>
        protected  override void OnDataBindField(object sender, EventArgs e)
        {
            DataControlFieldCell cell = sender as DataControlFieldCell ;
            FileCell item = new FileCell();
            if (cell != null)
            {
                object value = DataBinder.GetPropertyValue(DataBinder.GetDataItem(cell.Parent), this.DataField);
                // A null field value leaves the cell empty.
                if (value == null)
                    return;
                item.FileID =  value.ToString();
                cell.HorizontalAlign = HorizontalAlign.Center  ;
                cell.Controls.Add(item) ;


            }
             

        }
    }
}
