/*
 * Hyperlink for a grid row that, on click, makes a client callback to fetch a confirmation
 * message, shows it in a browser confirm dialog, and posts back to the parent control only if the
 * user agrees. OnLoad registers the script functions and points the link at them.
 * RaiseCallbackEvent builds a semicolon-separated reply that GetCallbackResult returns to the
 * result handler.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using PortalBuilder.ASP;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class RowButtonConfirm : HyperLink, ICallbackEventHandler
    {
        IPortalGridViewRowActionConfirm m_Action = null;
        /// <summary>
        /// Set by RaiseCallbackEvent and read by GetCallbackResult within the same callback
        /// request.
        /// </summary>
        string m_CallbackResult = "";
        Control m_Parent = null;
        /// <summary>
        /// Postback argument ModelName$rowIndex, e.g. Orders$3 for row 3, carried by the final
        /// postback.
        /// </summary>
        string m_Arg = "";

        public RowButtonConfirm(IPortalGridViewRowActionConfirm rAction, Control parent,int rowIndex)
        {
            m_Action = rAction;
            m_Parent = parent;
            m_Arg = m_Action.ModelName + "$" + rowIndex.ToString();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Gives the link an ID before its UniqueID is written into the script URL.
            this.EnsureID();
            string postArg = m_Action.ModelName + "$" + m_Action.ToString();
            InitJS(this.m_Parent, postArg);
        }

        private void InitJS(Control parent, string postArg)
        {
            Page page = parent.Page;
            string postBackReference = page.ClientScript.GetPostBackEventReference(parent, postArg);
            //确定回调
            string jsResultName = "Result" + parent.UniqueID;
            // Splits the reply on ';' into control ID, argument and message, and posts back only
            // on confirmation.
            string resultHandler = " function " + jsResultName + "(rValue)\n{" +
                "   var rStr=new String(rValue); \n" +
                " var strs=new Array(); \n" +
                " strs=rStr.split(';'); \n" +
                " var conrolID=strs[0];\n" +
                " var arg=strs[1];\n" +
                " var msg=strs[2];\n" +
                "  var answer=confirm(msg); \n" +
                "  if (answer) \n" +
                "  {" +
                "    __doPostBack(conrolID,arg);\n" +
                "  } \n" +
                "} \n";
            page.ClientScript.RegisterClientScriptBlock(this.GetType(), jsResultName, resultHandler, true);
            string result = page.ClientScript.GetCallbackEventReference(this, "arg", jsResultName, "context");
            // Sends arg to the control named by eventTarget and routes its reply to the result
            // handler.
            result = "WebForm_DoCallback(eventTarget,arg," + jsResultName + ", context,null, false);";
            string jsCallbackServerName = "CallServer" + parent.UniqueID;
            string callbackServer = "function " + jsCallbackServerName + "(eventTarget,arg, context)\n{ "
            + result + ";}\n";
            page.ClientScript.RegisterClientScriptBlock(this.GetType(), jsCallbackServerName, callbackServer, true);
            //调用回调函数
            string jsCallClick = "Klik" + parent.UniqueID;
            string callClick = "function " + jsCallClick + "(eventTarget)" + "\n{ " + jsCallbackServerName + "(eventTarget,'" + postArg + "', 'context');}\n";
            page.ClientScript.RegisterClientScriptBlock(this.GetType(), jsCallClick, callClick
                , true);
            // Passes this control's dollar-form unique ID, so the callback reaches this control's
            // RaiseCallbackEvent.
            NavigateUrl = "javascript:" + jsCallClick + "('" + ASPHelper.UniqueIDWithDollars(this) + "')";
        }
        #region ICallbackEventHandler 成员
        public string GetCallbackResult()
        {
            return m_CallbackResult;
        }

        public void RaiseCallbackEvent(string eventArgument)
        {
            // Uses the language string when STR_ID_Confrim is set, otherwise ConfirmMsg; stays
            // empty when m_Action is null.
            string confirmMsg = "";
            if (m_Action != null)
                if (!string.IsNullOrEmpty(m_Action.STR_ID_Confrim))
                    confirmMsg = PortalBuilder.Proxy.oXPortalProxy.Proxy.Language.GetString(m_Action.STR_ID_Confrim);
                else
                    confirmMsg = m_Action.ConfirmMsg;

            string controlID = ASPHelper.UniqueIDWithDollars(m_Parent);
            string arg = m_Arg;
            // Field order must match the client split: parent ID, row argument, message.
            m_CallbackResult = string.Format("{0};{1};{2}", controlID, arg,confirmMsg);

        }

        #endregion
    }
}
