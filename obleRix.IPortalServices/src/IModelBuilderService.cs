using System.Linq;
using PortalBuilder.Model;
using PortalBuilder.Base;

namespace PortalBuilder.PortalServices 
{
    /// <summary>
    /// ModelBuilder interface for the DomainModel
    /// </summary>
    public interface IModelBuilderService
    {
        /// <summary>
        /// Build the specified model from the XML
        /// </summary>
        /// <param name="xmlFile">The XML file.</param>
        /// <param name="model">The model.</param>
        /// <returns></returns>
        IBaseModel Build(string xmlFile,string model);
    }
}
