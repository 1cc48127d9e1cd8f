/*
 * Produces the design-time HTML preview of a file upload control that wraps a CFileUpload model.
 * GetHTMLString builds a one-row table with a file input and an Upload submit button, then wraps
 * it in a div that carries the control's styling; setting File updates the model and calls
 * OnRefresh.
 */
using PortalBuilder.Model;
using System;
using System.Drawing.Design;
using System.Windows.Forms.Design;
using System.IO;
using System.Web;

namespace PageDesigner
{
    public class HTMLFileUpload : HTMLDataBindControl, IFileUpload
    {
        public HTMLFileUpload(CFileUpload fileUpload)
            : base(fileUpload)
        {
        }

        private CFileUpload FileUpload
        {
            get
            {
                return m_Control as CFileUpload;
            }
        }

        public System.IO.FileInfo File
        {
            get
            {
                return this.FileUpload.File;
            }
            set
            {
                this.FileUpload.File = value;
                // OnRefresh runs only after the model already holds the new file.
                this.OnRefresh();
            }
        }

        public override String GetHTMLString()
        {
            String returnHTML = String.Empty;

            // The inner table fills its div, so the div's width and height set the visible size.
            String fileUploadCtrlStyle =
                "style = \"width: 100%;" +
                        "height: 100%;" +
                        "left: 0px;" +
                        "top: 0px;" +
                        "z-index: 0; " +
                        "position=inherit;\"";

            String htmlTable = "<table " + fileUploadCtrlStyle + ">";

            String tdReadonlyFileUpload = "<td style=\"width: 250px; height: 25px;\" colspan=\"2\">";
            String fileUpload = "<input type=\"file\" name=\"imageUploadModelNameFU\" style=\"height:25px;width:180px;\" />";
            String htmlTr = "<tr>";
            String updateBtn = "<input type=\"submit\" name=\"imageUploadModelNameBU\" value=\"Upload\" style=\"width:75px;\" />";

            String htmlTd = "</td>";
            String htmlTrEnd = "</tr>";
            String htmlTableEnd = "</table>";

            String htmlTd2 = "<td>";

            // Row layout: the first cell holds the file input and the second holds the Upload
            // button.
            returnHTML += htmlTable + htmlTr + tdReadonlyFileUpload + fileUpload;
            returnHTML += htmlTd;
            returnHTML += htmlTd2 + updateBtn + htmlTd;
            returnHTML += htmlTrEnd + htmlTableEnd;

            String style = "";
            style += StyleBackgroungColor;
            style += StyleBorder;
            style += StyleFont;
            style += StyleForeColor;
            style += StyleHeight;
            style += StyleLeft;
            style += StyleTop;
            style += StyleWidth;
            // Position is always absolute here; StylePosition is a format whose placeholder
            // receives "absolute".
            style += String.Format(StylePosition, PositionType.absolute.ToString());

            // this.style is itself a format string, and the concatenated declarations fill its
            // placeholder to form the div's style attribute.
            style = String.Format(this.style, style);

            return "<div id=" + UMID + " " + style + ">" + returnHTML + "</div>";
        }
    }
}
