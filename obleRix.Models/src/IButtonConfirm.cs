/*
 * Action control that also carries a confirmation message and its string ID, the page-control
 * match for IPortalGridViewRowActionConfirm.
 */
namespace PortalBuilder.Model
{
    public interface IButtonConfirm : IActionControl
    {
        string ConfirmMsg
        {
            get;
            set;
        }

        string STR_ID_Confrim
        {
            get;
            set;
        }
    }
}
