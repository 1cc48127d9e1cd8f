/*
 * Renders a button that asks the user to confirm before posting back. A click runs a per-instance
 * client function that issues an ASP.NET client callback. On the server, RaiseCallbackEvent looks
 * up the button's model by UMID and stores the confirmation text, which GetCallbackResult returns
 * to the browser. The browser shows that text in a confirm dialog and posts back, with an argument
 * built from Process, Node and Transition, only if the user accepts.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.SessionState;

using System.Text;
using System.Data;
 
using PortalBuilder.Proxy ;
using PortalBuilder.PortalServices ;
 

namespace PortalBuilder.ASP
{
    using PortalBuilder.Model;
    using PortalBuilder.Base;
     
    using PortalBuilder.DatabaseProvider ;
 
 
 

    public class AspButtonConfirm : ASPActionControl, IButtonConfirm, ICallbackEventHandler 
    {
        private System.Web.UI.WebControls.Button m_Buton = null;

        public AspButtonConfirm()
            : base()
        {
              
        }
        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            if (m_Buton == null) m_Buton = new System.Web.UI.WebControls.Button();
            // The button is rendered as a plain button rather than a submit button, so a click is
            // not a direct form submit.
            m_Buton.UseSubmitBehavior = false;
            m_Buton.Style.Add(HtmlTextWriterStyle.ZIndex, "0");
            RegisterPostbackEvent(m_Buton, Transition);
 
        }
        /// <summary>
        /// Holds the text GetCallbackResult sends to the browser. It stays empty when the model
        /// lookup fails, and the browser then shows an empty confirm dialog.
        /// </summary>
        string m_CallbackResult = "";
        protected override void CreateChildControls()
        {

            Controls.Clear();


            if (m_Buton == null) m_Buton = new System.Web.UI.WebControls.Button();
            ApplyStyleToChildControl(m_Buton);
            ApplyBorderStyleToChildControl(m_Buton);
            // Marking the children as created stops EnsureChildControls from calling this again.
            // The button is not added to Controls, which Clear leaves empty.
            ChildControlsCreated = true;
        }
        protected override void ApplyStyleToChildControl(System.Web.UI.WebControls.WebControl webControl)
        {
            base.ApplyStyleToChildControl(webControl);
            (webControl as System.Web.UI.WebControls.Button).Text = Text;

        }

        protected override void RenderContents(HtmlTextWriter writer)
        {

            if (!string.IsNullOrEmpty(STR_ID))
                m_Buton.Text = oXPortalMultiLang.Lang.GetString(STR_ID);
            m_Buton.UseSubmitBehavior = false; 
            // Permission is checked on every render, so a user without it sees a disabled button.
            m_Buton.Enabled = this.HasPermission  ();
            m_Buton.RenderControl(writer);
             base.RenderContents(writer);
        }
        #region IButtonConfirm Members

        public string ConfirmMsg
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }
        public string STR_ID_Confrim
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        #endregion

    protected   override void RegisterPostbackEvent(WebControl childControl, string eventArgument)
            {
                // The postback argument joins Process, Node and Transition with semicolons: P1, N2
                // and T3 give "P1;N2;T3".
                string script = this.Process  + ";" + this.Node + ";" + this.Transition  ;


                  InitJS(childControl, script);
              
            }

        void InitJS(WebControl childControl, string postArg)
            {
                String js = this.Page.ClientScript.GetPostBackEventReference(this, postArg);

                // The postback names this control by its dollar-separated unique id and carries
                // postArg as the event argument.
                js = " __doPostBack('" + ASPHelper.UniqueIDWithDollars(this) + "','" + postArg + "');\n";

                //生成客户端(function response(rValue))
                string re = "Result" + this.UniqueID;
                // Result<UniqueID> receives the callback text, shows it with confirm, and runs the
                // postback only when the user clicks OK.
                string response = " function " + re + "(rValue)\n{   var answer=confirm(rValue)\n  if (answer) \n  {   " + js + ";\n  } \n} ";
                // Script keys include UniqueID, so each button on the page registers its own
                // functions, and a repeat registration under the same type and key is skipped.
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), re, response, true);
                //话JS  取得上下文，结果上传到服务端
                String cstext = this.Page.ClientScript.GetCallbackEventReference(this, "arg", re, "context");

                //将JS添加到客户端
                String key = "CallServer" + this.UniqueID;

                string callserver = "function " + key + "(arg, context)\n{ " + cstext + ";}\n";

                //修改 将调用代码关联到客户端
                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), key, callserver, true);

                //生成客户端 函数Click+ UniqueID



                string clien = "Klik" + this.UniqueID;

                // Klik<UniqueID> is the click entry point. It calls CallServer<UniqueID> with
                // postArg, which starts the callback whose answer goes to Result<UniqueID>.
                string click = "function " + clien + "()\n{ " + key + "('" + postArg + "', 'context');}\n";

                this.Page.ClientScript.RegisterClientScriptBlock(this.GetType(), clien, click, true);


               //绑定
                childControl.Attributes.Add("onclick", clien + "()");
            }

 
        #region ICallbackEventHandler Members

        public string GetCallbackResult()
        {
            return m_CallbackResult;
        }
 
        public void RaiseCallbackEvent(string eventArgument)
        {
                IPortalModelManagerService managerSrv = (IPortalModelManagerService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
                if (managerSrv != null)
                {
                    ServiceReturn<IBaseModel>   result   = managerSrv.GetModel(UMID);
                    // The stored model, not this control, supplies the message: a non-empty
                    // STR_ID_Confrim is translated through the language service, and otherwise
                    // ConfirmMsg is used as it stands.
                    if (result.Sucess && result.Object is IButtonConfirm)
                    {
                        IButtonConfirm btn = result.Object as IButtonConfirm;
                        if (string.IsNullOrEmpty    (btn.STR_ID_Confrim ))
                            m_CallbackResult = btn.ConfirmMsg ;
                        else
                        {
                            m_CallbackResult = oXPortalProxy.Proxy.Language.GetString(btn.STR_ID_Confrim);
                        }
                     }
                }
             
        }
 

        #endregion
    }
}
