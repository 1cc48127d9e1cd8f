using System.IO;
using System.Web;

namespace PortalBuilder.ASP
{
    /// <summary>
    /// Base of the handlers that send a stored file: the query's FileID names a file of the
    /// storage folder, saved there as the ID and its extension.
    /// </summary>
    public abstract class BaseFileHttpHandler : BaseHttpHandler
    {
        public const string FILE_ID_PARAM = "FileID";

        protected string m_FilePath = string.Empty;

        public BaseFileHttpHandler()
        {
        }

        public override bool ValidateParameters(HttpContext context)
        {
            string fileID = context.Request.QueryString[FILE_ID_PARAM];
            if (string.IsNullOrEmpty(fileID) || fileID.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                return false;
            string folder = context.Server.MapPath("~/STORAGE_FOLDER/");
            if (!Directory.Exists(folder))
                return false;
            string[] files = Directory.GetFiles(folder, fileID + ".*");
            if (files.Length == 0)
                return false;
            m_FilePath = files[0];
            return true;
        }
    }
}
