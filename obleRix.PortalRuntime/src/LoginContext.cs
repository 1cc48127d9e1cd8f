/*
 * Backs three properties with entries in the current HTTP session under fixed keys; instances hold
 * no fields, so all of them share one session's values.
 */
using System;
using System.Web;
using PortalBuilder.Model;

namespace PortalBuilder.PortalRuntime
{
    [Serializable]
    public class LoginContext : ILoginContext
    {
        public LoginContext()
        {
        }

        ~LoginContext()
        {
        }


        public ISecurityToken Token
        {
            // The as cast returns null for a missing entry or one of another type, just as for a
            // missing session.
            get { return HttpContext.Current.Session != null ? HttpContext.Current.Session["TOKEN"] as ISecurityToken : null; }

            set
            {
                // Without a session the value is silently dropped, so the next read returns null.
                if (HttpContext.Current.Session != null) HttpContext.Current.Session["TOKEN"] = value;
            }
        }


        public IUserAccount UserAccount
        {
            get { return HttpContext.Current.Session != null ? HttpContext.Current.Session["UserAccount"] as IUserAccount : null; }
            set
            {
                if (HttpContext.Current.Session != null) HttpContext.Current.Session["UserAccount"] = value;
            }
        }

        public IPerson Person
        {
            get { return HttpContext.Current.Session != null ? HttpContext.Current.Session["Person"] as IPerson : null; }
            set
            {
                if (HttpContext.Current.Session != null) HttpContext.Current.Session["Person"] = value;
            }
        }
    }
}
