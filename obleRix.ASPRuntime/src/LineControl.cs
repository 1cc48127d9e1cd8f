/*
 * A web control that renders as an HTML hr element and adds no behavior of its own.
 */
using System.Web.UI.WebControls;
using System.Web.UI;
using PortalBuilder.ASP; 
using  PortalBuilder.Model;
    
    namespace PortalBuilder.ASP
{
    public class LineControl : WebControl
    {
        public LineControl()
            : base(HtmlTextWriterTag.Hr)
        {
            

        }
    }
}
