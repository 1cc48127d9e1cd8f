/*
 * Static helpers that build client-side postback script for Web Forms controls and pick role-based
 * filter criteria for the current user. The short register methods name a script function after
 * the control's UniqueID. They pass it to the overloads that build the function text, wrap it with
 * JScript and register it on the page. They then return the name, which RegisterOnClickEvent can
 * attach to a control's onclick. UniqueIDWithDollars and EscapeJs shape the ids and arguments put
 * into the generated JavaScript. GetFilterByUserRole reads the user's account and roles through
 * the database providers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using PortalBuilder.Proxy; 
using System.Web.UI.WebControls;
using System.Web.UI;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.DatabaseProvider;

namespace PortalBuilder.ASP
{
    public class ASPHelper
    {
        /// <summary>
        /// Appends the call parentheses when missing, so both "DoPostBack_Btn" and
        /// "DoPostBack_Btn()" give the onclick text "DoPostBack_Btn()".
        /// </summary>
        public static void RegisterOnClickEvent(WebControl ctrl, String fName)
        {
            if (!fName.EndsWith("()"))
                fName += "()";
            ctrl.Attributes.Add("onclick", fName);
        }

        public static String RegisterFunctionToPostBack(Control ctrl, String eventArgs)
        {
            ClientScriptManager scriptManage = ctrl.Page.ClientScript;
            String FunctionName = "DoPostBack_" + ctrl.UniqueID;
            if (RegisterFunctionToPostBack(FunctionName, ctrl, scriptManage, eventArgs))
                return FunctionName;
            else
                return String.Empty;
        }
        public static String RegisterFunctionToPostBackConfirm(Control ctrl,String eventArgs,String msg)
        {
               ClientScriptManager scriptManage = ctrl.Page.ClientScript;
              String FunctionName = "DoPostBack_" + ctrl.UniqueID;
              if (RegisterFunctionToPostBackConfirm(FunctionName,ctrl ,scriptManage , eventArgs, msg))
                  return FunctionName;
              else
                  return String.Empty;
        }

        public static bool RegisterFunctionToPostBack(String sFunctionName, Control ctrl, ClientScriptManager scriptManage, String eventArgs)
        {
            // Browser capabilities decide whether any script is emitted; when JavaScript is
            // reported as unsupported, nothing is registered and false is returned, which the
            // short wrapper turns into an empty name.
            if (HttpContext.Current.Request.Browser.JavaScript)
            {
                // For a control with UniqueID ctl00$Btn and argument Save this builds function
                // DoPostBack_ctl00$Btn() { __doPostBack('ctl00$Btn','Save'); }.
                String strFun = " function " + sFunctionName + "()\n{  __doPostBack('" + UniqueIDWithDollars(ctrl) + "','" + EscapeJs(eventArgs) + "');\n } ";
                // The three-argument RegisterClientScriptBlock overload adds no script tags
                // itself, so the text is wrapped here.
                strFun = JScript(strFun);
                // Asking for a postback reference makes the page render the __doPostBack function
                // that the generated script calls.
                String functionDoPostBack = scriptManage.GetPostBackEventReference(ctrl, "");
                // The block is keyed by control type and UniqueID, and a repeated key is ignored,
                // so for one control only the first of the plain and confirm variants takes
                // effect.
                scriptManage.RegisterClientScriptBlock(ctrl.GetType(), ctrl.UniqueID, strFun);
                return true;
            }
            else
                return false;
        }

        public static bool RegisterFunctionToPostBackConfirm(String sFunctionName, Control ctrl
            , ClientScriptManager scriptManage, String eventArgs,String msg)
        {
            if (HttpContext.Current.Request.Browser.JavaScript)
            {
                // msg and eventArgs are escaped before being placed in the string literals.
                String strFun = " function " + sFunctionName + "()\n{   var answer=confirm(\"" + EscapeJs(msg) + "\")\n  if (answer) \n  {" +
                    "      __doPostBack('" + UniqueIDWithDollars(ctrl) + "','" + EscapeJs(eventArgs) + "');\n  } \n} ";
                strFun = JScript(strFun);
                String functionDoPostBack = scriptManage.GetPostBackEventReference(ctrl, "");
                scriptManage.RegisterClientScriptBlock(ctrl.GetType(), ctrl.UniqueID, strFun);
                return true;
            }
            else
                return false;
        }
        public static String UniqueIDWithDollars(Control ctrl)
        {
            String sID = ctrl.UniqueID;
            if (sID == null)
            {
                return null;
            }
            // Ids without colons come back unchanged; otherwise each colon becomes a dollar, e.g.
            // "ctl00:Grid1" gives "ctl00$Grid1".
            if (sID.IndexOf(':') < 0)
            {
                return sID;
            }
            return sID.Replace(':', '$');
        }

        public static string JScript(string sScript)
        {
            String[] saAll = { "<script type=\"text/javascript\">", sScript, "</script>" };
            return String.Concat(saAll);

        }

        private static string EscapeJs(String s)
        {
            if (s == null)
                return s;
            // The backslash is doubled first so the backslashes added by the later replacements
            // are not doubled again; It's becomes It\'s and a line break becomes \n. A null input
            // stays null, which the callers' string concatenation turns into an empty argument.
            return s.Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("'", "\\'").Replace("\r", "\\r").Replace("\n", "\\n");
        }

        public static string GetInlineDoPostBack(Control ctrl, String eventArgs)
        {
            String functionDoPostBack = ctrl.Page.ClientScript.GetPostBackEventReference(ctrl, "");
            String sEventName = " __doPostBack('" + UniqueIDWithDollars(ctrl) + "','" + EscapeJs(eventArgs) + "');";
            return  "javascript:" + sEventName;
        }

        public static string GetTimeJS(Control ctrl)
        {
            // Only the function source is returned, with no script tags and nothing registered;
            // once called, it writes the time into the element with the control's ClientID and
            // reschedules itself every 1000 ms.
            String strTime = "function ShowTime() {  var time=new Date();  var h=time.getHours();  var m=time.getMinutes();  var s=time.getSeconds();  document.getElementById('"+ ctrl.ClientID +"').value=h+\" : \"+m+\" : \"+s ;  t=setTimeout('ShowTime()',1000);  }";
            return strTime;
        }

        public static object GetRunTimeValue(String rValue)
        {
            return oXPortalProxy.Proxy.RuntimeValues.GetRunTimeValue(rValue);
        }

        public static void SetRuntimeValues(DBCriteria dbCriteria)
        { 
            oXPortalProxy.Proxy.RuntimeValues.SetRuntimeValues(dbCriteria);
        }

        public static DBCriteria GetFilterByUserRole(IDGFilter iDGFilter)
        {
            if (iDGFilter == null || iDGFilter.Filter.Count <= 0)
                return null;

            DBCriteria dbCriteria = null;
            // Sql查询条件
            IDBRoleProvider dbRoleProvider = (IDBRoleProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBRoleProvider));
            IDBAccountProvider dbAccountProvider = (IDBAccountProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBAccountProvider));
            // The account is looked up by the user name in the proxy's security token; a failed
            // provider call rethrows the provider's exception.
            DBProviderReturn<IUserAccount> ret = dbAccountProvider.GetUserAccount(oXPortalProxy.Proxy.SecurityToken.UserName);
            if (!ret.Sucess)
                throw ret.Exception;
            List<DBCriteriaItem> DBCriteriaItems = new List<DBCriteriaItem>();
            // Items are checked in order, and the loop stops at the first role the user belongs to
            // whose cloned criteria has items; with roles A (not a member), B (member, 2 items)
            // and C (member), the result holds only B's 2 items, and with no such role null is
            // returned.
            foreach (IDGFilterItem filteritem in iDGFilter.Filter)
            {
                DBProviderReturn<bool> bret = dbRoleProvider.IsUserInRole(ret.Object.Name, filteritem.RoleID);
                if (!bret.Sucess)
                    throw bret.Exception;
                if (bret.Object == true)
                {
                    DBCriteria hCriteria = filteritem.Criteria.Clone() as DBCriteria;
                    if (hCriteria.DBCriteriaItemsCollection.Count > 0)
                    {
                        DBCriteriaItems.AddRange(hCriteria.DBCriteriaItemsCollection);
                            break;
                    }
                }
            }

            if (DBCriteriaItems.Count > 0)
            {
                 dbCriteria = new DBCriteria();
                dbCriteria.DBCriteriaItemsCollection.AddRange(DBCriteriaItems);
            }

            return dbCriteria;
        }
    }
}
