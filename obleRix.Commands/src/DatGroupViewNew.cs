/*
 * Three IDE commands for data view groups, each registered by a path string. New shows the
 * new-group dialog and adds the group to the portal manager only on OK. Edit needs m_Owner to be
 * an IDataViewGroup: it brings forward an open designer for that group or creates and shows one.
 * Delete closes any open designer for the group first and removes the group only if that close
 * succeeds. Edit and Delete throw InvalidOperationException when the owner is missing or of
 * another type.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Model;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace PortalBuilder.Commands
{
  [CommandAttribute("IDE\\DataGroupView\\New\\")]
  public class DataViewGroupNew : AbstractCommand
  {
    #region ICommand Members

    public DataViewGroupNew()
    {

    }

    ~DataViewGroupNew()
    {
    }

    public override Object Run()
    {
      IDataViewGroup  newGroup = null;
      INewDataVewGroupDialog dialog = null;
      dialog = Base.Factory.oXFactory<IDialogContent, IDEDialogBuilder>.Factory.Create(typeof(INewDataVewGroupDialog).Name) as INewDataVewGroupDialog;

      IWorkspaceDialog workdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
      // Any result other than OK leaves newGroup null, so Run returns null and the manager is not
      // changed.
      if (workdialog.ShowWorkspaceDialog() == DialogResult.OK)
      {
        newGroup = dialog.DataViewGroup;
        oXPortalManager.Manager.AddDataViewGroup(newGroup);
      }
      return newGroup;
    }
    #endregion
  }

  [CommandAttribute("IDE\\DataGroupView\\Edit\\")]
  public class DataViewGroupEdit : AbstractCommand
  {
    public DataViewGroupEdit()
    {

    }

    ~DataViewGroupEdit()
    {
    }

    public override Object Run()
    {
      IDataViewGroup group = m_Owner as IDataViewGroup;

      if (group == null)
        throw new InvalidOperationException("You maust put dataviewgroup as owner for this command");

      IModelDesigner desinger = null;

      foreach (IWindowContent item in oXWorkSpace.WorkSpace.WindowContents)
      {
        if (item is IDataViewGroupModelDesigner)
        {
          // Designers are matched by UMID rather than by reference, so an open designer holding
          // another instance with the same UMID is reused.
          if ((item as IDataViewGroupModelDesigner).DataViewGroup.UMID == group.UMID)
          {
            desinger = item as IModelDesigner;
            break;
          }
        }
      }

      if (desinger == null)
      {
        // The designer type comes from group.Type through the designer factory. The window is
        // shown before Model is assigned, and then it is selected.
        desinger = Base.Factory.oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create(group.Type);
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
    #region ICommand Members

    #endregion
  }

  [CommandAttribute("IDE\\DataGroupView\\Delete\\")]
  public class DataViewGroupDelete : AbstractCommand
  {
    public DataViewGroupDelete()
    {

    }

    ~DataViewGroupDelete()
    {
    }

    public override Object Run()
    {

      IDataViewGroup group = m_Owner as IDataViewGroup;
      if (group == null)
        throw new InvalidOperationException("You maust put dataviewgroup as owner for this command");

      bool result = false;
      IDataViewGroupModelDesigner designer = null;
      foreach (IWindowContent item in oXWorkSpace.WorkSpace.WindowContents)
        if (item is IDataViewGroupModelDesigner)
        {
          // This loop matches on the designer's Model.UMID, while Edit matches on
          // DataViewGroup.UMID.
          if ((item as IDataViewGroupModelDesigner).Model.UMID == group.UMID)
          {
            designer = item as IDataViewGroupModelDesigner;
            break;
          }
        }
      if (designer != null)
        result = designer.WorkspaceWindow.CloseWindow(false);
      else
        result = true;

      if (result)
        oXPortalManager.Manager.RemoveDataViewGroup(group);

      return result;
    }
    #region ICommand Members

    #endregion
  }
}
