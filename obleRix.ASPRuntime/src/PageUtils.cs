/*
 * Finds the control that triggered a postback, first from __EVENTTARGET and then from the form
 * keys for a submit Button.
 */
using System.Web;
using System.Web.UI;


namespace PortalBuilder.ASP
{
    public class PageUtils
    {
        public static Control GetPostBackControl(Page page)
        {
            Control postbackControlInstance = null;
            string postbackControlName = page.Request.Params.Get("__EVENTTARGET");
            if (postbackControlName != null && postbackControlName != string.Empty)
            {
                postbackControlInstance = page.FindControl(postbackControlName);
            }
            else
            {
                // handle the Button control postbacks
                for (int i = 0; i < page.Request.Form.Keys.Count; i++)
                {
                    // Browsers post only the clicked submit button's name, so the first key that
                    // resolves to a Button is the one clicked. Keys __VIEWSTATE, txtName and
                    // btnSave yield btnSave, and null comes back when neither check matches.
                    Control ctrl = page.FindControl(page.Request.Form.Keys[i]);
                    if (ctrl is System.Web.UI.WebControls.Button)
                    {
                        postbackControlInstance = ctrl;
                        break;
                    }
                }
            }
            return postbackControlInstance;
        }

    }
}
