/*
 * Checks the transition leads to an IPortalInsertPage, asks HasPermission about the page's data
 * group, then hands the page's row to the IDBDataModelProvider's Insert. Rows of data groups
 * outside PortalDataModel.DefaultDataGroupsList get RowID, InsertAccount and InsertDate written
 * first. Default data groups are inserted unchanged. Execute returns false for a missing page, a
 * non-insert page or a refused permission, and true once Insert returns.
 */
using System;
using PortalBuilder.Model;

namespace PortalBuilder.Actions
{
  [ActionAttribute("Insert Row", ActionType = "PortalBuilder.Actions.CActionInsertRow, obleRix.Actions", ActionConfigType = "", SupportPortalInsertPage = true, SupportPortalPage = false, SupportPortalPreviewPage = false, SupportPortalSelectPage = false)]
  public class CActionInsertRow : CAction
  {
    public CActionInsertRow()
    {
      m_ActionName = "Insert Row";
      m_bHasConfig = false;
    }

    /// <summary>
    /// Always null, and the setter discards its value, which matches m_bHasConfig being false and
    /// the empty ActionConfigType.
    /// </summary>
    public override IActionConfig Config
    {
      get
      {
        return null;
      }
      set
      {
        return;
      }
    }

    public override bool Execute(INodeTransition NodeTransition)
    {
      // A break anywhere in the transition-to-page chain yields false instead of a
      // NullReferenceException.
      if (NodeTransition == null || NodeTransition.StartNode == null || NodeTransition.StartNode.Page == null)
        return false;
      if (NodeTransition.StartNode.Page is IPortalInsertPage)
      {
        IPortalInsertPage page = (IPortalInsertPage)NodeTransition.StartNode.Page;
        if (!HasPermission(page.DataGroup))
            return false;

        DGrow row = page.GetRow();
         
        // Rows of default data groups keep whatever GetRow produced; only other groups get the
        // three stamped fields.
        if (!PortalDataModel.DefaultDataGroupsList.Contains(page.DataGroup))
        {
          PortalBuilder.DatabaseProvider.IDBArhivskiBroj arhivskiBrojIDBProvider = (PortalBuilder.DatabaseProvider.IDBArhivskiBroj)PortalBuilder.Proxy.oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(PortalBuilder.DatabaseProvider.IDBArhivskiBroj));
          string arhivskiBroj = arhivskiBrojIDBProvider.GetArhivskiBroj().ToString();
          // Without a security token the row is stamped with an empty account name rather than
          // failing.
          string userName = PortalBuilder.Proxy.oXPortalProxy.Proxy.SecurityToken != null ? PortalBuilder.Proxy.oXPortalProxy.Proxy.SecurityToken.UserName : string.Empty;

          row.SetItemValue("RowID", arhivskiBroj);
          row.SetItemValue("InsertAccount", userName);
          row.SetItemValue("InsertDate", DateTime.Now);
        }

        PortalBuilder.DatabaseProvider.IDBDataModelProvider dbdmp = (PortalBuilder.DatabaseProvider.IDBDataModelProvider)PortalBuilder.DatabaseProvider.oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(PortalBuilder.DatabaseProvider.IDBDataModelProvider));
        dbdmp.Insert(row);

        return true;
      }
      return false;
    }

    /// <summary>
    /// Looks the data group up by name through the model manager service. A failed lookup rethrows
    /// the service's own exception, so Execute propagates it instead of returning false.
    /// </summary>
    protected bool HasPermission(string dgName)
    {
      PortalBuilder.PortalServices.IPortalModelManagerService PMM = (PortalBuilder.PortalServices.IPortalModelManagerService)PortalBuilder.Proxy.oXPortalProxy.Proxy.PortalServices.GetService(typeof(PortalBuilder.PortalServices.IPortalModelManagerService));

      PortalBuilder.Base.ServiceReturn<IDataGroup> result = PMM.GetDataGroup(dgName);

      if (!result.Sucess)
        throw result.Exception;

      IRequestPermissions2 dataGroup = result.Object;

      bool premissionGranded = ASP.oXPermissionCheker.Premission.HasPermission(dataGroup);

      return premissionGranded;
    }
  }
}
