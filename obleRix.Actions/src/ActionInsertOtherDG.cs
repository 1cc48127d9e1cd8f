/*
 * Copies one record into another data group when a workflow leaves a select or insert page.
 * ShowConfig records the page's data group as the source and opens a dialog over the shared config
 * object. Execute later reads that config to build the new row. Each destination column gets a
 * source column value, a runtime value or the literal text. It then stamps the row and inserts it
 * through the data model provider.
 */
namespace PortalBuilder.Actions
{
    using System;
    using System.Windows.Forms;
    using PortalBuilder.Model;
    using PortalBuilder.DatabaseProvider;
    using PortalBuilder.IDE;
    using PortalBuilder.Proxy;

    //***********************************************************************************************
    //***********************************************************************************************

    [ActionAttribute("Insert row to other DataGroup",
        ActionType = "PortalBuilder.Actions.ActionInsertOtherDG, obleRix.Actions",
        ActionConfigType = "PortalBuilder.Actions.InsertOtherDGConfig, obleRix.Actions",
        SupportPortalInsertPage = true,
        SupportPortalPage = false,
        SupportPortalPreviewPage = false,
        SupportPortalSelectPage = true)]
    public class ActionInsertOtherDG : CAction
    {
        /// <summary>
        /// The one config instance is shared by ShowConfig, Execute and the Config property, so
        /// dialog edits and loaded settings both reach Execute.
        /// </summary>
        InsertOtherDGConfig config = new InsertOtherDGConfig();

        //*********************************************************************
        public ActionInsertOtherDG()
        {
            m_ActionName = "Insert row to other DataGroup";
            m_bHasConfig = true;
        }

        //*********************************************************************
        public override bool Execute(INodeTransition NodeTransition)
        {
            IDGRow srow = null;
            if ((NodeTransition == null) || (NodeTransition.StartNode == null)
                || (NodeTransition.StartNode.Page == null))
                return false;

            // Any other page type, or a missing page, makes Execute return false without writing
            // anything.
            if ((NodeTransition.StartNode.Page is IPortalSelectPage) ||
                (NodeTransition.StartNode.Page is IPortalInsertPage))
            {
                if (NodeTransition.StartNode.Page is IPortalSelectPage)
                {
                    srow = ((IPortalSelectPage)NodeTransition.StartNode.Page).GetRow();
                }
                else if (NodeTransition.StartNode.Page is IPortalInsertPage)
                {
                    srow = ((IPortalInsertPage)NodeTransition.StartNode.Page).GetRow();
                }

                IDataGroup sDG = oXPortalProxy.Proxy.Portal.DataModel.DataGroups[config.SourceDG];
                IDataGroup dDG = oXPortalProxy.Proxy.Portal.DataModel.DataGroups[config.DestinationDG];

                IDGRow drow = dDG.NewRow();

                foreach (string key in config.DestinationRowsValues.Keys)
                {
                    // Mapped names that are not columns of the destination group are skipped
                    // silently.
                    if (!drow.iDataGroup.DGColumns.Contains(key)) continue;
                    
                    string val = config.DestinationRowsValues[key];
                    
                    // A source column name wins over a runtime value token, which wins over
                    // literal text: with {"Title":"Name"} and a source column Name, Title gets
                    // that column's value, while {"Title":"Hello"} stores the text Hello.
                    if (srow.iDataGroup.DGColumns.Contains(val))
                        drow.SetItemValue(key, srow.Item(val).Value);
                    else
                        if (RuntimeDatabindValues.IsRuntimeValue(val))
                            drow.SetItemValue(key, oXPortalProxy.Proxy.RuntimeValues.GetRunTimeValue(val));
                        else
                            drow.SetItemValue(key, val);
                }
                IDBArhivskiBroj ArhBr = (IDBArhivskiBroj)oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBArhivskiBroj));
                string ArhivskiBroj = ArhBr.GetArhivskiBroj().ToString();
                // With no security token the insert account is stored as an empty string.
                string userName = oXPortalProxy.Proxy.SecurityToken != null ? oXPortalProxy.Proxy.SecurityToken.UserName : string.Empty;
                // These stamps are set after the mapping loop, so they overwrite any mapping given
                // for RowID, InsertAccount or InsertDate.
                drow.SetItemValue("RowID", ArhivskiBroj);
                drow.SetItemValue("InsertAccount", userName);
                drow.SetItemValue("InsertDate", DateTime.Now);

                IDBDataModelProvider DBDataModeProvider = (IDBDataModelProvider)oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBDataModelProvider));
                DBDataModeProvider.Insert(drow);
                return true;
            }

            else return false;
        }

        //*********************************************************************
        public override bool ShowConfig(INodeTransition nodeTransition)
        {
            // The source group comes from the page each time the dialog opens; a page of neither
            // type keeps the previous SourceDG.
            if (nodeTransition.StartNode.Page is IPortalInsertPage)
                config.SourceDG = ((IPortalInsertPage)nodeTransition.StartNode.Page).DataGroup;

            if (nodeTransition.StartNode.Page is IPortalSelectPage)
                config.SourceDG = ((IPortalSelectPage)nodeTransition.StartNode.Page).DataGroup;

            // The form receives the config object itself, so its changes land in config directly
            // and ShowConfig returns true whatever the dialog result.
            frmInsertToOtherDG form = new frmInsertToOtherDG(config);

            IWorkspaceDialog d = oXWorkSpace.WorkSpace.CreateDialog(form);

            if (d.ShowWorkspaceDialog() == DialogResult.OK)
            {
            }
            form.Dispose();
            form = null;
            return true;
        }

        //*********************************************************************
        public override IActionConfig Config
        {
            get { return config; }
            // Because of the as cast, assigning a config of another type leaves config null.
            set { config = value as InsertOtherDGConfig; }
        }
    }
}
