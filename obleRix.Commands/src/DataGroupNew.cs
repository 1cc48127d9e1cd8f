/*
 * Three IDE commands for data groups, each registered by a path string. New shows the new-group
 * dialog and adds the group to the portal manager on OK. Edit needs an IDataGroup owner and reuses
 * an open designer with a matching UMID, or creates one. A newly created designer is flagged IsNew
 * and wired so its Saved event is passed to the manager's DataGroupChange. Delete closes a
 * matching designer before removing the group, and removes nothing when the close fails. Edit and
 * Delete throw InvalidOperationException for a missing or wrong owner.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Model;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace PortalBuilder.Commands
{
  [CommandAttribute("IDE\\DataGroup\\New\\")]
  public class DataGroupNew : AbstractCommand
  {
    #region ICommand Members

    public DataGroupNew()
    {

    }

    ~DataGroupNew()
    {
    }

    public override Object Run()
    {
      IDataGroup newGroup = null;
      INewDataGroupDialog dialog = null;
      dialog = Base.Factory.oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(INewDataGroupDialog).Name) as INewDataGroupDialog;

      IWorkspaceDialog workdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
      // When the dialog is cancelled, newGroup stays null; Run returns null and nothing is added.
      if (workdialog.ShowWorkspaceDialog() == DialogResult.OK)
      {
        newGroup = dialog.DataGroup;
        oXPortalManager.Manager.AddDataGroup(newGroup);
      }
      return newGroup;
    }
    #endregion
  }

  [CommandAttribute("IDE\\DataGroup\\Edit\\")]
  public class DataGroupEdit : AbstractCommand
  {
    public DataGroupEdit()
    {

    }

    ~DataGroupEdit()
    {
    }

    public override Object Run()
    {
      IDataGroup group = m_Owner as IDataGroup;

      IModelDesigner desinger = null;

      if (group == null)
        throw new InvalidOperationException("You must put datagroup as owner for this command");

      foreach (IWindowContent item in oXWorkSpace.WorkSpace.WindowContents)
      {
        if (item is IDataGroupModelDesigner)
        {
          // The match is by UMID, so at most one designer per group is brought forward; the loop
          // stops at the first hit.
          if ((item as IDataGroupModelDesigner).DataGroup.UMID == group.UMID)
          {
            desinger = item as IModelDesigner;
            break;
          }
        }
      }

      if (desinger == null)
      {
        // A fresh designer is built from group.Type and flagged IsNew. Its Saved handler is
        // attached before it is shown and given the model.
        desinger = Base.Factory.oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create(group.Type);
        (desinger as IDataGroupModelDesigner).IsNew = true;
        // Saved is subscribed only on a newly created designer; a reused designer keeps whatever
        // handlers it already has.
        desinger.Saved += new EventHandler(Designer_Saved);
        oXWorkSpace.WorkSpace.ShowWindowContent(desinger);
        desinger.Model = group;
        desinger.WorkspaceWindow.SelectWindow();
      }
      else
      {
        desinger.WorkspaceWindow.SelectWindow();
      }

      return group;
    }

    // The database pad follows the portal manager's DataGroupChanged, so a saved group is handed on.
    void Designer_Saved(object sender, EventArgs e)
    {
      // The sender is cast to IDataGroupModelDesigner, which holds for designers wired in Run, and
      // its current DataGroup is handed to the manager.
      oXPortalManager.Manager.DataGroupChange((sender as IDataGroupModelDesigner).DataGroup);
    }
    #region ICommand Members

    #endregion
  }

  [CommandAttribute("IDE\\DataGroup\\Delete\\")]
  public class DataGroupDelete : AbstractCommand
  {
    public DataGroupDelete()
    {

    }

    ~DataGroupDelete()
    {
    }

    public override Object Run()
    {

      IDataGroup group = m_Owner as IDataGroup;
      if (group == null)
        throw new InvalidOperationException("You must put datagroup as owner for this command");

      bool result = false;
      IDataGroupModelDesigner designer = null;
      foreach (IWindowContent item in oXWorkSpace.WorkSpace.WindowContents)
        if (item is IDataGroupModelDesigner)
        {
          // There is no break here, so if several designers share the UMID, the last one found is
          // the one closed.
          if ((item as IDataGroupModelDesigner).Model.UMID == group.UMID)
          {
            designer = item as IDataGroupModelDesigner;
          }
        }
      if (designer != null)
        result = designer.WorkspaceWindow.CloseWindow(false);
      else
        result = true;

      if (result)
        oXPortalManager.Manager.RemoveDataGroup(group);

      return result;
    }
    #region ICommand Members

    #endregion
  }
}
