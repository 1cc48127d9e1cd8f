/*
 * Model designer that can add a given navigation node and delete a node without being given one.
 */
using PortalBuilder.Model;

namespace PortalBuilder.IDE
{
   public interface INavigationDesigner : IModelDesigner
    {
       void AddNode(INavigationNode node);
       void DeleteNode();
        
    }
}
