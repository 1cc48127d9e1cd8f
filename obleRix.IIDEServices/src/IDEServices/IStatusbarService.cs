/*
 * Status bar contract: AddStatusControl returns an id that RemoveControl later takes.
 */
using System.Windows.Forms;

namespace PortalBuilder.IDEServices
{
    public interface IStatusbarService
    {
        Control Control { get; }

        void SetMessage(string msg);
        int AddStatusControl(Control con, int width, bool left);
        void RemoveControl(int conID);
    }
}
