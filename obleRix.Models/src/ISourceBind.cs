namespace PortalBuilder.Model
{
    /// <summary>
    /// Interface to define the find data mode
    /// </summary>
    public interface ISourceBind
    {
        /// <summary>
        /// Source is binding to data group or not
        /// </summary>
        bool IsBind { get; set;}
        
        /// <summary>
        /// Source data group name
        /// </summary>
        string SourceDataGroup { get; set;}
        
        /// <summary>
        /// Source value column
        /// </summary>
        string SourceValueColumn { get; set;}
        
        /// <summary>
        /// Source display text column
        /// </summary>
        string SourceTextColumn { get; set;}
    }
}
