/*
 * Toolbox pad contract: add items or named groups, enable or disable one group, or disable all
 * groups.
 */
using System.Windows.Forms;



namespace PortalBuilder.IDE
{
    public interface IToolBoxPad: IPadContent
    {
        void Add(IToolboxItem item);

        void Add(string groupName);
        void EnableGroup(string groupName, bool enable);

        void DisableAllGroups();
    }
}
