/*
 * Declares property-change notification with separate changing and changed events, each raised
 * through a method that takes the property name and the old and new values. Only the changing
 * method returns a bool.
 */
namespace PortalBuilder.Base.Inercept
{
    public delegate void PropertyChangedHandler(object sender, PropertyChangedEventArgs e);
    public delegate void PropertyChangingHandler(object sender, PropertyChangingEventArgs e);
    public interface INotifyPropertyChange
    {
        #region methods
        event PropertyChangedHandler PropertyChanged;
        event PropertyChangingHandler PropertyChanging;

        bool FirePropertyChanging(string property, object oldValue, object newValue);
        void FirePropertyChanged(string property, object oldValue, object newValue);
        #endregion methods
    }
}
