namespace PortalBuilder.Model
{  
    /// <summary>
    /// Interface View Text
    /// </summary>
    public interface IViewText:IViewControl
    {
        /// <summary>
        /// Text shown by the control.
        /// </summary>
        string TextValue { get; set;}
    }
}
