/*
 * Contract for naming new model items. For each kind of collection, GetName yields a name for a
 * new entry, and a paired check tests whether a given name is already used there. Implementers
 * must supply every member with its spelling as declared, both NameExsist and NameExists.
 */
using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.IDEServices
{
    public interface INamingService
    {
        #region Control
        /// <summary>
        /// Only the control overload takes an extra type string along with the collection.
        /// </summary>
        string GetName(IPortalControlCollection controls, string type);
        bool NameExsist(IPortalControlCollection controls, string name);
        #endregion

        #region DataModel
        string GetName(IPortalDataModel dataModel);
        bool NameExsist(IPortalDataModel dataModel, string name);
        #endregion

        #region Process
        string GetName(IPortalProcessCollection Processes);
        bool NameExists(IPortalProcessCollection Processes, string Name);
        #endregion

        #region Dataviewgroup
        string GetName(IDataViewGroupCollection dataViewGroups);
        bool NameExsist(IDataViewGroupCollection dataViewGroups, string name);
        #endregion

        #region ProcessNode
        string GetName(IProcessNodeCollection Nodes);
        bool NameExists(IProcessNodeCollection Nodes, string Name);
        #endregion

        #region NodeTransition
        string GetName(INodeTransitionCollection Transitions);
        bool NameExists(INodeTransitionCollection Transitions, string Name);
        #endregion

        #region Frame
        string GetName(IPortalLayoutFrameCollection Frames);
        bool NameExists(IPortalLayoutFrameCollection Frames, string Name);
        #endregion

        #region Relationship
        string GetName(IRelationShipCollection relationShips);
        bool NameExsist(IRelationShipCollection relationShips, string name);
        #endregion
     
        #region Page
        string GetName(PortalPageCollection portalPages);
        bool NameExsist(PortalPageCollection portalPages, string name);
        #endregion

        #region Sub-pages
        /// <summary>
        /// Sub-page names are scoped to a layout, not to a collection, and use their own GetSubName
        /// and SubNameExists members.
        /// </summary>
        string GetSubName(IPortalLayout Layout);
        bool SubNameExists(IPortalLayout Layout, string Name);
        #endregion


    }
}
