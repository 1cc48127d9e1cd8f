/*
 * Deletes the current row of a select or preview page when the action's transition runs. Execute
 * checks the transition, then the page kind, then the permission on the page's data group, and
 * only then takes the row from the page and passes it to the data model provider's Delete. Any
 * failed check returns false and touches no data, while a failed data group lookup throws from
 * HasPermission instead.
 */
using System;
using PortalBuilder.Model;
using PortalBuilder.DatabaseProvider;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.PortalServices;
using PortalBuilder.Base;

namespace PortalBuilder.Actions
{
    using static PortalBuilder.ASP.oXPermissionCheker;
    /// <summary>
    /// The attribute allows the action only on preview and select pages, the same two page kinds
    /// that Execute accepts.
    /// </summary>
    [ActionAttribute(
        "Delete Row",
        ActionType = "PortalBuilder.Actions.CActionDeleteRow, obleRix.Actions",
        ActionConfigType = "",
        SupportPortalInsertPage = false,
        SupportPortalPage = false,
        SupportPortalPreviewPage = true,
        SupportPortalSelectPage = true
        )]
    public class CActionDeleteRow : CAction
    {
        public CActionDeleteRow()
        {
            m_bHasConfig = false;
            m_ActionName = "Delete Row";
        }

        #region ICustomAction Members
        public override IActionConfig Config
        {
            get
            {
                return null;
            }
            set
            {
            }
        }

        /// <summary>
        /// Returns true once Delete has been called; false means no row was deleted.
        /// </summary>
        public override bool Execute(INodeTransition NodeTransition)
        {
            if (NodeTransition == null || NodeTransition.StartNode == null || NodeTransition.StartNode.Page == null)
                return false;

            if (!((NodeTransition.StartNode.Page is IPortalSelectPage) || (NodeTransition.StartNode.Page is IPortalPreviewPage)))
                return false;

            IDGRow row = null;
            // A select page gives its row through GetRow, while a preview page exposes it as
            // SelectedRow.
            if (NodeTransition.StartNode.Page is IPortalSelectPage)
            {
                if (!HasPermission((NodeTransition.StartNode.Page as IPortalSelectPage).DataGroup))
                    return false;

                row = (NodeTransition.StartNode.Page as IPortalSelectPage).GetRow();
            }
            else if (NodeTransition.StartNode.Page is IPortalPreviewPage)
            {
                if (!HasPermission((NodeTransition.StartNode.Page as IPortalPreviewPage).DataGroup))
                    return false;

                row = (NodeTransition.StartNode.Page as IPortalPreviewPage).SelectedRow;
            }

            // The cast throws if the provider registered for this type does not implement
            // IDBDataModelProvider.
            IDBDataModelProvider dp = (IDBDataModelProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBDataModelProvider));
            dp.Delete(row);
            return true;
        }

        /// <summary>
        /// Resolves the data group by name through the model manager service and passes it to the
        /// permission checker. An unsuccessful lookup rethrows the service's exception rather than
        /// returning false.
        /// </summary>
        protected bool HasPermission(string dgName)
        {
            IPortalModelManagerService managerService = (IPortalModelManagerService)PortalBuilder.Proxy.oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));

            ServiceReturn<IDataGroup> result = managerService.GetDataGroup(dgName);
            if (!result.Sucess)
                throw result.Exception;

            // The cast gives the data group in the form that the permission check takes.
            IRequestPermissions2 obj = (IRequestPermissions2)result.Object;
            bool permission = Premission.HasPermission(obj);
            return permission;
        }
        #endregion
    }
}
