namespace PortalBuilder.Model
{ 
    /// <summary>
    /// Interface Check Box View Control
    /// </summary>
    public interface IViewCheckBox : IViewControl
    {
        /// <summary>
        /// Checked state shown by the check box.
        /// </summary>
        bool Checked { get;set;}
    }
}
