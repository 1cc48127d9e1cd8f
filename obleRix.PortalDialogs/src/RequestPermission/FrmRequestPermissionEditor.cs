/*
 * User control implementing IRequestPermissionDialog; the constructor only builds the empty docked
 * panel, and the permission grid appears once RequestPermissions2 is assigned.
 */
using System.Windows.Forms;

using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.PortalDialogs.RequestPermission
{
    using static PortalBuilder.IDE.cydeNex;
    public partial class FrmRequestPermissionEditor : UserControl, IRequestPermissionDialog
    {
        #region Constructor

        public FrmRequestPermissionEditor()
        {
            InitializeComponent();
        }

        #endregion

        #region Destructor

        ~FrmRequestPermissionEditor()
        {

        }

        #endregion
    }
}
