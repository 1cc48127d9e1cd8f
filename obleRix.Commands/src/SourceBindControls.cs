/*
 * Page validation rule that checks every control implementing ISourceBind on the owning page. A
 * bound control must name a data group, or a data view group, that exists in the portal's data
 * model, and its text and value columns must exist in that group. An unbound control must leave
 * SourceDataGroup empty. Each failure writes a NotValid line to the IDE output. Run returns false
 * if any control failed and true otherwise, including when the owner is not a page.
 */
using System;

using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.IDE;

namespace PortalBuilder.Commands
{
  [CommandAttribute("IDE\\Portal\\Validation\\Pages\\SourceBindControls\\")]
  public class SourceBindControls : AbstractCommand
  {
    public SourceBindControls()
    {
    }

    #region ICommand Members

    public override object Run()
    {
      IPortalPage page = m_Owner as IPortalPage;
      // A missing or non-page owner is treated as passing rather than as an error.
      if (page == null)
        return true;

      bool allValid = true;
      bool valid = true;
      foreach (IPortalControl ctl in page.PortalControls)
      {
        valid = true;
        // Controls that do not implement ISourceBind are skipped and do not affect the result.
        if (!(ctl is ISourceBind))
          continue;
        string Outputstr = "";
        ISourceBind bmodel = ctl as ISourceBind;
        if (bmodel.IsBind)
        {
          string dgName = bmodel.SourceDataGroup;
          IDataGroup dg = null;
          if (String.IsNullOrEmpty(dgName))
          {
            oXIDEOutput.WriteLine(String.Format(" {1} -{0}", "SourceDataGroup property is empty", ctl.ModelName),
              OutputMsgStyle.NotValid);
            valid = false;
            allValid = false;
            // An empty SourceDataGroup on a bound control skips the remaining checks for that
            // control; later controls on the page are still checked.
            continue;
          }

          // Data groups are looked up first, then data view groups by the same name. A name
          // present in both resolves to the data group. The indexers are expected to return null
          // on a miss.
          dg = oXPortalManager.Manager.Portal.DataModel.DataGroups[dgName];
          if (dg == null)
            dg = oXPortalManager.Manager.Portal.DataModel.DataViewGroups[dgName];
          if (dg == null)
          {
            oXIDEOutput.WriteLine(String.Format(" {1} -SourceDataGroup: {0}, not exsist", dgName, ctl.ModelName),
              OutputMsgStyle.NotValid);
            valid = false;
          }

          // When the group was not found, both column checks also report. A bound control with an
          // unknown group "X" therefore yields three messages: group, text column and value
          // column.
          if (dg == null || dg.DGColumns[bmodel.SourceTextColumn] == null)
          {
            oXIDEOutput.WriteLine(String.Format(" {1} -SourceTextColumn: {0}, not exsist", bmodel.SourceTextColumn, ctl.ModelName),
              OutputMsgStyle.NotValid);
            valid = false;
          }

          if (dg == null || dg.DGColumns[bmodel.SourceValueColumn] == null)
          {
            oXIDEOutput.WriteLine(String.Format(" {1} -SourceValueColumn: {0}, not exsist", bmodel.SourceValueColumn, ctl.ModelName),
              OutputMsgStyle.NotValid);
            valid = false;
          }
        }
        else if (!String.IsNullOrEmpty(bmodel.SourceDataGroup))
        {
          // A control with a SourceDataGroup but IsBind false is reported, since the name has no
          // effect while unbound.
          oXIDEOutput.WriteLine(String.Format(" {0} - IsBind property should be set to true.", ctl.ModelName),
            OutputMsgStyle.NotValid);
          valid = false;
        }
        // Once allValid is false it stays false, the same as allValid && valid. For example, one
        // failing control followed by two passing ones still returns false.
        allValid = allValid == false ? false : valid;
      }
      return allValid;
    }

    #endregion
  }
}
