/*
 * Contract for recording opened files and reading back the recent-files list.
 */
using PortalBuilder.Base;

namespace PortalBuilder.IDEServices
{
    public interface IMRUService
    {
        void AddFile(string FileName);
        string[] GetMRUList();
        
    }
}
