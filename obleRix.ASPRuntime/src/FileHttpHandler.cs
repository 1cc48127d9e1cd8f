/*
 * Serves a stored file as the response body without requiring authentication, with the content
 * type looked up from the file's lowercased extension.
 */
using System;
using System.Web;
using System.IO;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// 文件处理器
    /// 根据文件的后缀名，自动处理Content-Type
    /// </summary>
    public class FileHttpHandler : BaseFileHttpHandler
    {
        public FileHttpHandler()
        {

        }

        public override bool RequiresAuthentication
        {
            get
            {
                return false;
            }
        }

        protected override string GetContentMimeType()
        {
            string filext = Path.GetExtension(m_FilePath).ToLower();
            return MIMEType.GetFileMIMEType(filext);
        }

        protected override void HandleRequest(HttpContext context)
        {
            // TransmitFile sends the file straight to the response without first loading it into
            // memory.
            context.Response.TransmitFile(m_FilePath);
        }
    }
}
