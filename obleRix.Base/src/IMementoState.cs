/*
 * Declares a named state snapshot, identified by Identifier, that holds values stored and fetched
 * by per-value identifier strings.
 */
namespace PortalBuilder.Base
{
    public interface IMementoState
    {
        #region Properties

        string Identifier
        {
            get;
            set;
        }

        #endregion Properties

        #region methods

        void AddValue(string identifier, object value);

        object GetValue(string identifier);

        #endregion methods 
    }
}
