/*
 * Contract for a display control that adds a bound source data column.
 */
namespace PortalBuilder.Model
{
    public interface IViewControl : IDataBindControl , ISourceBind 
    {
        string SourceDataColumn { get; set;}
    }
}
