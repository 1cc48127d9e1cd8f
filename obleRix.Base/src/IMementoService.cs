/*
 * Declares a store of IMementoState entries addressed by identifier strings, which are either
 * saved directly or captured from an object.
 */
namespace PortalBuilder.Base
{
    public interface IMementoService
    {
        void SaveMemento(IMementoState iMementoState);

        IMementoState GetMemento(string memetoIdentifier);

        void RemoveMemento(string memetoIdentifier);

        void SetMemntoState(object obj, string mementoIdentifier);

        void SaveMemento(object obj, string memetoIdentifier);
    }
}
