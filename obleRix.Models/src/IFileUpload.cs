/*
 * Edit control holding the uploaded file as a FileInfo, which can be read or replaced.
 */
using System.Web;
using System.IO;

namespace PortalBuilder.Model
{
    public interface IFileUpload : IEditControl
    {
        FileInfo File { get; set; }
    }
}
