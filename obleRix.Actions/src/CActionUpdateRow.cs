/*
 * Writes the current row of a select or preview page back through the data model provider. Execute
 * validates the transition and the page kind, then checks permission on the page's data group. It
 * stamps audit columns on rows of non-default data groups and then calls Update. Failed checks
 * return false, and a failed data group lookup throws from HasPermission.
 */
using System;
using PortalBuilder.Model;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.Proxy;
using System.Windows.Forms;
using PortalBuilder.IDE;
using PortalBuilder.PortalServices;
using PortalBuilder.Base;

namespace PortalBuilder.Actions
{
    using static PortalBuilder.ASP.oXPermissionCheker;
    [ActionAttribute(
        "Update Row",
        ActionType = "PortalBuilder.Actions.CActionUpdateRow, obleRix.Actions",
        ActionConfigType = "",
        SupportPortalInsertPage = false,
        SupportPortalPage = false,
        SupportPortalPreviewPage = true,
        SupportPortalSelectPage = true
        )]
    public class CActionUpdateRow : CAction
    {
        public CActionUpdateRow()
        {
            m_ActionName = "Update Row";
            m_bHasConfig = false;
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

        public override bool Execute(INodeTransition NodeTransition)
        {
            if (NodeTransition == null || NodeTransition.StartNode == null || NodeTransition.StartNode.Page == null)
                return false;

            // Both casts are tried. If a page implements both kinds, the select-page values win,
            // because each later choice tests page first.
            IPortalSelectPage page = NodeTransition.StartNode.Page as IPortalSelectPage;
            IPortalPreviewPage preview = NodeTransition.StartNode.Page as IPortalPreviewPage;
            if (page == null && preview == null)
                return false;
            string dataGroup = page != null ? page.DataGroup : preview.DataGroup;
            if (!HasPermission(dataGroup))
                return false;

            IDGRow row = page != null ? page.GetRow() : preview.SelectedRow;
            // Rows of groups in DefaultDataGroupsList are saved as they are. Every other group
            // gets UpdateAccount and UpdateDate set before the save.
            if (!PortalDataModel.DefaultDataGroupsList.Contains(dataGroup))
            {
                // With no security token, the account is stored as an empty string rather than
                // null.
                string userName = PortalBuilder.Proxy.oXPortalProxy.Proxy.SecurityToken != null ? PortalBuilder.Proxy.oXPortalProxy.Proxy.SecurityToken.UserName : string.Empty;
                row.SetItemValue("UpdateAccount", userName);
                // DateTime.Now is local time, not UTC.
                row.SetItemValue("UpdateDate", DateTime.Now);
            }

            IDBDataModelProvider dp = (IDBDataModelProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBDataModelProvider));
            dp.Update(row);
            return true;
        }

        /// <summary>
        /// Same lookup and check as in the delete-row action: an unsuccessful service result
        /// rethrows its exception rather than returning false.
        /// </summary>
        protected bool HasPermission(string dgName)
        {
            IPortalModelManagerService managerService = (IPortalModelManagerService)PortalBuilder.Proxy.oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));

            ServiceReturn<IDataGroup> result = managerService.GetDataGroup(dgName);
            if (!result.Sucess)
                throw result.Exception;

            IRequestPermissions2 obj = (IRequestPermissions2)result.Object;
            bool permission = Premission.HasPermission(obj);
            return permission;
        }
        #endregion
    }
}
