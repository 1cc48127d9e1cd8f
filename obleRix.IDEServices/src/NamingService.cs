/*
 * Picks a default name for a new designer item by trying a prefix plus 1, 2, 3 and so on until a
 * candidate is not already taken in the collection it is given. Each GetName or GetSubName
 * overload is paired with an existence check for the same collection type, and the check scans the
 * whole collection with an exact, case-sensitive string comparison. No state is kept between
 * calls, so the same unchanged collection always yields the same name. The caller must add the
 * named item before asking again, or it will get a duplicate.
 */
using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.IDEServices
{
    public class NamingService : AbstractService, INamingService
    {
        #region Controls
        /// <summary>
        /// Uses the lowest free number, not one past the highest. For example, with type "Button"
        /// and only Button2 present, the result is Button1; with Button1 and Button2 present, it is
        /// Button3. A null type formats as an empty string, so the candidates become "1", "2", and
        /// so on.
        /// </summary>
        public string GetName(IPortalControlCollection controls, string type)
        {
            int nameCount = 1;

            string name = string.Format("{0}{1}", type, nameCount);

            // Each step rescans the whole collection, so the cost grows with the number of
            // existing names times the number of taken candidates. The loop ends because a finite
            // collection cannot hold every suffix.
            while (NameExsist(controls, name))
                name = string.Format("{0}{1}", type, ++nameCount);

            return name;
        }

        /// <summary>
        /// Matches on ModelName. An empty collection returns false, and a null collection throws
        /// when foreach enumerates it.
        /// </summary>
        public bool NameExsist(IPortalControlCollection controls, string name)
        {
            foreach (IPortalControl control in controls)
                if (control.ModelName == name)
                    return true;

            return false;
        }
        #endregion

        #region DataGroup
        /// <summary>
        /// Table names are checked against both data groups and data views in the model, so a view
        /// already called Table1 makes a new group start at Table2.
        /// </summary>
        public string GetName(IPortalDataModel dataModel)
        {
            int nameCount = 1;

            string name = string.Format("Table{0}", nameCount);

            while (NameExsist(dataModel, name))
                name = string.Format("Table{0}", ++nameCount);

            return name;
        }

        /// <summary>
        /// Data groups are scanned before data views. Either one matching is enough for a true
        /// result.
        /// </summary>
        public bool NameExsist(IPortalDataModel dataModel, string name)
        {
            foreach (IDataGroup dataGroup in dataModel.DataGroups)
                if (dataGroup.Name == name)
                    return true;

            foreach (IDataViewGroup dataView in dataModel.DataViewGroups)
                if (dataView.Name == name)
                    return true;

            return false;
        }
        #endregion

        #region DataView

        /// <summary>
        /// Only the given view collection is checked, so a data group named View1 does not block
        /// View1 here. This differs from the table overload above.
        /// </summary>
        public string GetName(IDataViewGroupCollection dataViews)
        {
            int nameCount = 1;

            string name = string.Format("View{0}", nameCount);

            while (NameExsist(dataViews, name))
                name = string.Format("View{0}", ++nameCount);

            return name;
        }

        public bool NameExsist(IDataViewGroupCollection dataViews, string name)
        {
            foreach (IDataViewGroup dataView in dataViews)
                if (dataView.Name == name)
                    return true;

            return false;
        }

        #endregion

        #region Process

        /// <summary>
        /// Check if the a process already exists
        /// </summary>
        /// <param name="Processes">IPortalProcessCollection</param>
        /// <param name="Name">Process Name</param>
        /// <returns>Bool</returns>
        public bool NameExists(IPortalProcessCollection Processes, string Name)
        {
            foreach (IPortalProcess process in Processes)
            {
                if (process.ProcessName == Name)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Gets the counded process name.
        /// </summary>
        public string GetName(IPortalProcessCollection Processes)
        {
            int nameCount = 1;

            // Process, node, transition, frame and sub frame names put a space before the number
            // ("Process 1"). Control, table, view, relationship and page names have no space
            // ("Table1").
            string name = string.Format("Process {0}", nameCount);

            while (NameExists(Processes, name))
                name = string.Format("Process {0}", ++nameCount);

            return name;
        }

        #endregion

        #region ProcessNode

        /// <summary>
        /// Gets the counded node name.
        /// </summary>
        public string GetName(IProcessNodeCollection Nodes)
        {
            int nameCount = 1;

            string name = string.Format("Node {0}", nameCount);

            // Calls the node overload of NameExists, which compares node.Name.
            while (NameExists(Nodes, name))
                name = string.Format("Node {0}", ++nameCount);

            return name;
        }

        /// <summary>
        /// Check if the a node already exists
        /// </summary>
        /// <param name="Nodes">IProcessNodeCollection</param>
        /// <param name="Name">Node Name</param>
        /// <returns>Bool</returns>
        public bool NameExists(IProcessNodeCollection Nodes, string Name)
        {
            foreach (IProcessNode node in Nodes)
            {
                if (node.Name == Name)
                    return true;
            }
            return false;
        }

        #endregion

        #region ProcessTransition

        /// <summary>
        /// Gets the counded transition name.
        /// </summary>
        public string GetName(INodeTransitionCollection Transitions)
        {
            int nameCount = 1;

            string name = string.Format("Transition {0}", nameCount);

            // Transition names are only unique within the collection passed in. Whether that is
            // one node's transitions or all of them depends on the caller.
            while (NameExists(Transitions, name))
                name = string.Format("Transition {0}", ++nameCount);

            return name;
        }

        /// <summary>
        /// Check if the a transition already exists
        /// </summary>
        /// <param name="Transitions">INodeTransitionCollection</param>
        /// <param name="Name">Transition Name</param>
        /// <returns>Bool</returns>
        public bool NameExists(INodeTransitionCollection Transitions, string Name)
        {
            foreach (INodeTransition transition in Transitions)
            {
                if (transition.Name == Name)
                    return true;
            }
            return false;
        }

        #endregion

        #region PortalLayoutFrame

        /// <summary>
        /// Gets the counded frame name.
        /// </summary>
        public string GetName(IPortalLayoutFrameCollection Frames)
        {
            int nameCount = 1;

            string name = string.Format("Frame {0}", nameCount);

            while (NameExists(Frames, name))
                name = string.Format("Frame {0}", ++nameCount);

            return name;
        }

        /// <summary>
        /// Check if the a frame already exists
        /// </summary>
        /// <param name="Frames">IPortalLayoutFrameCollection</param>
        /// <param name="Name">Frame Name</param>
        /// <returns>Bool</returns>
        public bool NameExists(IPortalLayoutFrameCollection Frames, string Name)
        {
            // Frames are compared by ModelName, not by a Name property.
            foreach (IPortalLayoutFrame frame in Frames)
            {
                if (frame.ModelName == Name)
                    return true;
            }
            return false;
        }

        #endregion

        #region RelationShip

        public string GetName(IRelationShipCollection relationShips)
        {
            int nameCount = 1;

            string name = string.Format("RelationShip{0}", nameCount);

            while (NameExsist(relationShips, name))
                name = string.Format("RelationShip{0}", ++nameCount);

            return name;
        }

        /// <summary>
        /// Checks if the RelationShip name exsists in the specified RelationShip collection
        /// </summary>
        public bool NameExsist(IRelationShipCollection relationShips, string name)
        {
            // Compares Name exactly. A relationship named "relationship1" does not block
            // "RelationShip1".
            foreach (IRelationShip relationShip in relationShips)
                if (relationShip.Name == name)
                    return true;

            return false;

        }

        #endregion

        /// <summary>
        /// Gets a counted Portal Page name 
        /// </summary>
        /// <param name="portalPages">The Current Portal Page collection that is check to see on the counted name</param>
        /// <returns>Returns a counted name</returns>
        public string GetName(PortalBuilder.Model.PortalPageCollection portalPages)
        {
            int nameCount = 1;

            string name = string.Format("PortalPage{0}", nameCount);

            while (NameExsist(portalPages, name))
                name = string.Format("PortalPage{0}", ++nameCount);

            return name;
        }

        public bool NameExsist(PortalBuilder.Model.PortalPageCollection portalPages, string name)
        {
            foreach (PortalBuilder.Model.IPortalPage portalPage in portalPages)
            {
                // Pages are matched on PageName.
                if (portalPage.PageName == name)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sub frame names are made unique across every frame in the layout, not just within one
        /// frame.
        /// </summary>
        public string GetSubName(IPortalLayout Layout)
        {
            int nameCount = 1;

            string name = string.Format("Sub Frame {0}", nameCount);

            while (SubNameExists(Layout, name))
                name = string.Format("Sub Frame {0}", ++nameCount);

            return name;
        }

        public bool SubNameExists(IPortalLayout Layout, string Name)
        {
            // First gathers every sub frame of the layout into one list, then searches that list.
            // The full list is built even when the match is the first entry.
            System.Collections.Generic.List<IPortalLayoutSubFrameInfo> SubFrameList = new System.Collections.Generic.List<IPortalLayoutSubFrameInfo>();
            foreach (IPortalLayoutFrame Frame in Layout.FrameCollection)
            {
                // Only frames whose runtime type is PortalLayoutFrameInformation or a subclass add
                // sub frames. Other frame kinds are skipped and cannot cause a name clash.
                if (Frame is PortalLayoutFrameInformation)
                    foreach (IPortalLayoutSubFrameInfo SubFrame in ((IPortalLayoutFrameInformation)Frame).SubFrames)
                        SubFrameList.Add(SubFrame);
            }

            // Sub frames are compared by ModelName. A layout with no qualifying frames returns
            // false, so "Sub Frame 1" is chosen.
            foreach (IPortalLayoutSubFrameInfo subFrame in SubFrameList)
                if (subFrame.ModelName == Name)
                    return true;
            return false;
        }
    }
}
