using System.Web;
using System.Web.SessionState;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// Base of the portal's request handlers: when the handler asks for authentication, refuses a
    /// request whose session holds no portal token (a visitor who has not come through the
    /// portal's pages), then one with invalid parameters, then sets the content type and hands
    /// the request to the handler. The session is available to every handler.
    /// </summary>
    public abstract class BaseHttpHandler : IHttpHandler, IRequiresSessionState
    {
        private HttpContext m_Context = null;

        public BaseHttpHandler()
        {
        }

        public HttpContext Context
        {
            get { return m_Context; }
        }

        public HttpRequest Request
        {
            get { return m_Context.Request; }
        }

        public HttpResponse Response
        {
            get { return m_Context.Response; }
        }

        public HttpSessionState Session
        {
            get { return m_Context.Session; }
        }

        public HttpApplicationState Application
        {
            get { return m_Context.Application; }
        }

        public virtual bool RequiresAuthentication
        {
            get { return true; }
        }

        public virtual bool IsReusable
        {
            get { return false; }
        }

        public void ProcessRequest(HttpContext context)
        {
            m_Context = context;
            if (RequiresAuthentication && TokenHttpModule.Token == null)
            {
                context.Response.StatusCode = 401;
                return;
            }
            if (!ValidateParameters(context))
            {
                context.Response.StatusCode = 400;
                return;
            }
            string mimeType = GetContentMimeType();
            if (!string.IsNullOrEmpty(mimeType))
                context.Response.ContentType = mimeType;
            HandleRequest(context);
        }

        protected virtual string GetContentMimeType()
        {
            return "text/html";
        }

        protected abstract void HandleRequest(HttpContext context);

        public abstract bool ValidateParameters(HttpContext context);
    }
}
