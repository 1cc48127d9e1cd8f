/*
 * Plain hyperlink control for a grid row; it adds nothing to HyperLink beyond an unused private
 * text field.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.ASP;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class RowButton : HyperLink
    {
        string m_Text = string.Empty;

        public RowButton()
            : base()
        {
        }
    }
}
