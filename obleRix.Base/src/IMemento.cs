/*
 * Objects that implement this export and restore their state through IMementoState.
 */
namespace PortalBuilder.Base
{
    public interface IMemento
    {
        IMementoState CreateMemento();

        void SetMemento(IMementoState iMementoState);
    }
}
