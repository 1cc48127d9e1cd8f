/*
 * Writes chosen values into columns of the current row of a select, insert or preview page and
 * saves that row. Execute takes the row from the start page and checks permission on its data
 * group. For each configured destination column, it copies another column of the row, a runtime
 * value or the literal text. It then stamps the update account and date and hands the row to the
 * data model provider. ShowConfig stores the page's data group in the same config object that
 * Config exposes, then opens the editing dialog on it.
 */
using System;
using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder.Proxy;
using PortalBuilder.DatabaseProvider;
using System.Windows.Forms;

namespace PortalBuilder.Actions
{
    [ActionAttribute(
        "Update row's specified columns",
        ActionType = "PortalBuilder.Actions.ActionUpdateRowCustom, obleRix.Actions",
        ActionConfigType = "PortalBuilder.Actions.UpdateRowCustomConfig, obleRix.Actions",
        SupportPortalInsertPage = true,
        SupportPortalPage = false,
        SupportPortalPreviewPage = true,
        SupportPortalSelectPage = true
        )]
    public class ActionUpdateRowCustom : CAction
    {
        private UpdateRowCustomConfig config = new UpdateRowCustomConfig();

        public ActionUpdateRowCustom()
        {
            m_ActionName = "Update row's specified columns";
            m_bHasConfig = true;
        }

        #region ICustomAction Members

        public override bool Execute(INodeTransition NodeTransition)
        {
            if (NodeTransition == null || NodeTransition.StartNode == null || NodeTransition.StartNode.Page == null)
                return false;

            // Any other page type returns false and changes nothing.
            if (NodeTransition.StartNode.Page is IPortalSelectPage || NodeTransition.StartNode.Page is IPortalInsertPage || NodeTransition.StartNode.Page is IPortalPreviewPage)
            {
                IDGRow row = null;
                if (NodeTransition.StartNode.Page is IPortalSelectPage)
                {
                    row = (NodeTransition.StartNode.Page as IPortalSelectPage).GetRow();
                }
                else if (NodeTransition.StartNode.Page is IPortalInsertPage)
                {
                    row = (NodeTransition.StartNode.Page as IPortalInsertPage).GetRow();
                }
                else if (NodeTransition.StartNode.Page is IPortalPreviewPage)
                    row = (NodeTransition.StartNode.Page as IPortalPreviewPage).SelectedRow;
                if (!PortalBuilder.ASP.oXPermissionCheker.Premission.HasPermission(row.iDataGroup))
                    return false;

                IDataGroup dg = PortalBuilder.Proxy.oXPortalProxy.Proxy.Portal.DataModel.DataGroups[config.SourceDG];

                // Keys are destination columns. Keys not found in the row's data group are skipped
                // without error.
                foreach (string destcol in config.DestinationRowsValues.Keys)
                {
                    if (!row.iDataGroup.DGColumns.Contains( destcol))
                        continue;
                    string col = config.DestinationRowsValues[destcol];

                    // The source entry is resolved in order: an existing column, then a runtime
                    // value name, then literal text. For example, the mapping "Status" to
                    // "OldStatus" copies the OldStatus column if it exists. Otherwise it writes
                    // the runtime value or the text "OldStatus".
                    if (row.iDataGroup.DGColumns.Contains(col))
                        row.SetItemValue(destcol, row.Item(col).Value);
                    else if (RuntimeDatabindValues.IsRuntimeValue(col))
                        row.SetItemValue(destcol, PortalBuilder.Proxy.oXPortalProxy.Proxy.RuntimeValues.GetRunTimeValue(col));
                    else
                        row.SetItemValue(destcol, col);
                }

                // Without a security token, the account is stored as an empty string.
                string userName = PortalBuilder.Proxy.oXPortalProxy.Proxy.SecurityToken != null ? PortalBuilder.Proxy.oXPortalProxy.Proxy.SecurityToken.UserName : string.Empty;
                row.SetItemValue("UpdateAccount", userName);
                // These audit columns are set after the mapped values, so a mapping to them is
                // overwritten here.
                row.SetItemValue("UpdateDate", DateTime.Now);

                IDBDataModelProvider dp = (IDBDataModelProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBDataModelProvider));
                dp.Update(row);

                return true;
            }
            return false;
        }

        public override IActionConfig Config
        {
            get
            {
                return this.config;
            }
            set
            {
                config = value as UpdateRowCustomConfig;
            }
        }

        /// <summary>
        /// The checks are independent ifs, so if a page matches several types, the last match
        /// decides SourceDG.
        /// </summary>
        public override bool ShowConfig(INodeTransition nodeTransition)
        {
            if (nodeTransition.StartNode.Page is IPortalInsertPage)
                config.SourceDG = (nodeTransition.StartNode.Page as IPortalInsertPage).DataGroup;
            if (nodeTransition.StartNode.Page is IPortalSelectPage)
                config.SourceDG = (nodeTransition.StartNode.Page as IPortalSelectPage).DataGroup;
            if (nodeTransition.StartNode.Page is IPortalPreviewPage)
                config.SourceDG = (nodeTransition.StartNode.Page as IPortalPreviewPage).DataGroup;
            // The dialog receives the shared config instance rather than a copy.
            frmUpdateRowCustom dlg = new frmUpdateRowCustom(config);
            IWorkspaceDialog wd = PortalBuilder.IDE.oXWorkSpace.WorkSpace.CreateDialog(dlg as IDialogContent);
            if (wd.ShowWorkspaceDialog() == DialogResult.OK)
            {
            }
            dlg.Dispose();
            dlg = null;
            // Returns true whatever the dialog result.
            return true;
        }
        #endregion
    }
}
