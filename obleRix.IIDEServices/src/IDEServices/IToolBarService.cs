/*
 * Toolbar contract: commands are grouped under toolbar ids or supplied by a provider, and
 * HostControl holds the hosting control.
 */
using System.Windows.Forms;

using PortalBuilder.IDE;
using PortalBuilder.Base;

namespace PortalBuilder.IDEServices
{
    public interface IToolBarService 
    {
        void AddToolBar(string toolBarID,IToolBarCommand[] toolBarCommands);
        void Add(string toolBarID,IToolBarCommand toolBarCommand);
        void Add(IToolBarCommandProvider commandProvider);
        void Remove(string toolBarID);

        Control HostControl{get;set;}
    }
}
