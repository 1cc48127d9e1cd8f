/*
 * Page control that refers by string to a workflow process, transition and node, and triggers the
 * transition through StartTransition; IButtonConfirm builds on it.
 */
namespace PortalBuilder.Model
{
    public interface IActionControl: IPortalControl, IBaseModel
    {
        string Process
        {
            get;
            set;
        }

        string Transition
        {
            get;
            set;
        }

        string Node
        {
            get;
            set;
        }

        void StartTransition();
    }
}
