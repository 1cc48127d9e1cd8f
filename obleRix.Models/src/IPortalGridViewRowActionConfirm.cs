/*
 * Row action that also carries a confirmation message and its string ID, the grid match for
 * IButtonConfirm.
 */
namespace PortalBuilder.Model
{
    public interface IPortalGridViewRowActionConfirm : IPortalGridViewRowAction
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
