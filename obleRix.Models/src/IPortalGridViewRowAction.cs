/*
 * Per-row grid action with its caption and string ID, naming a workflow process, transition and
 * node by string, as IActionControl does for page controls.
 */
namespace PortalBuilder.Model
{
    public interface IPortalGridViewRowAction : IBaseModel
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

        string Text
        {
            get;
            set;
        }

        string STR_ID
        {
            get;
            set;
        }

    }
}
