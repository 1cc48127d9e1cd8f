/*
 * Catches unhandled errors at application level and from each Web Forms page. It writes a generic
 * apology and the HTML-encoded error message into the response, appends the full exception to a
 * log file in the application root, clears the error, and can end the response. Init hooks the
 * application Error event, and after handler mapping the page's own Error event, both to the same
 * handler.
 */
using System;
using System.Web;

using System.IO;


using PortalBuilder.Base;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    public class ErrorHandlingHttpModule : IHttpModule
    {
        public const string LogFileName = "oXEngineLog.txt";
        /// <summary>
        /// Static, so one setting applies to every module instance in the app domain.
        /// </summary>
        public static bool EndResponse = false;

        public ErrorHandlingHttpModule() 
        {
        }
        ~ErrorHandlingHttpModule()
        {
        }

        public void LogError(Exception ex)
        {
            HttpContext ctx = HttpContext.Current;
            HttpResponse response = ctx.Response;
            HttpRequest request = ctx.Request;
            
            TextWriter tw = null;
			
            try
            {
                string logfilepath = ctx.Server.MapPath("~/" + LogFileName);

                // Append mode adds to any existing log instead of overwriting it, and the file is
                // created when absent.
                tw = new StreamWriter(logfilepath, true);

                string logtext = string.Format("\n<br/>Date: {0}\n<br/>Application: {1}\n<br/>" + "Type: {2}\n<br/>Message:<br/>{3}\n",
                   DateTime.Now,
                   "garroRenEngine",
                   LogLevelEnum.Error,
                   ex.ToString().Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;"));

                tw.WriteLine(logtext);
                tw.Flush();
            }
            catch (Exception)
            {
                //perhaps some error occured while loggin. just catch the exception for now
            }
            finally
            {
                // Closing in finally releases the file handle even when the write throws.
                if (tw != null) 
                    tw.Close();
			    tw = null;
            }		
        }

        #region IHttpModule Members	
        public void Dispose() { }

        public void Init(HttpApplication context)
        {
            context.Error += new EventHandler(context_Error);		

            // The handler for the request is known only after mapping, so the page hook can only
            // be added from this event, not directly in Init.
            context.PostMapRequestHandler += new EventHandler(context_PostMapRequestHandler);
        }
			
        private void context_PostMapRequestHandler(object sender, EventArgs e)
        {
            // get the page that will processthe current request
            // see if it's derived from Page (all web forms are, SOAP handlers are not)
            // if so, register a method to handle the error event of the page
            System.Web.UI.Page p = HttpContext.Current.Handler as System.Web.UI.Page;
            if (p != null)
            {
                p.Error += new EventHandler(context_Error);
            }
        }
			
        private void page_Error(object sender, EventArgs e)
        {
        }
        #endregion
			
        private void context_Error(object sender, EventArgs e)
        {
            HttpContext ctx = HttpContext.Current;
            HttpResponse response = ctx.Response;
            HttpRequest request = ctx.Request;
            Exception ex = ctx.Server.GetLastError();

            response.Write("Your request could not processed. Please press the back button on your browser and try again.<br/>");
            response.Write("If the problem persists, please contact technical support<p/>");

            string msg = "<p/>Error info:---<br/>";
            // Encoding keeps the message text from being read as markup in the response.
            msg += HttpUtility.HtmlEncode(ex.Message);

            response.Write(msg);


            // log the error
            LogError(ex);
            // Clearing marks the error as handled, so ASP.NET does not go on to its default error
            // page.
            ctx.Server.ClearError();

            if (ErrorHandlingHttpModule.EndResponse)
                response.End();
        }

    }
}
