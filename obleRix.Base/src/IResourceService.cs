/*
 * Declares lookup by ID of strings, bitmaps and icons from resource files loaded per
 * ResourceFileTypeEnum.
 */
using System.Drawing;
using PortalBuilder.Base.Inercept;

namespace PortalBuilder.Base
{
    public interface IResourceService
    {
        string GetString(string id);
        Bitmap GetBitmap(string id);
        Icon GetIcon(string id);
        void LoadResourceFile(string path, ResourceFileTypeEnum resType);


    }
}
