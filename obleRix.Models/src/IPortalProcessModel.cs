using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// interface to define process model
    /// </summary>
    public interface IPortalProcessModel : IBaseModel , ICloneable
    {
        /// <summary>
        /// process collection in model instance
        /// </summary>
        IPortalProcessCollection ProcessCollection { get; set; }
    }
}
