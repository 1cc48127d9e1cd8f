/*
 * Commands that create portal pages and open them for editing. Generation commands take an
 * IDataGroup owner, or an IDataViewGroup owner for the view variant. They fetch
 * IPageGeneratorService from oXIDEServices, return the generated page, and clear m_Owner
 * afterwards. For any other owner they return null. Wizard and Blank commands show the data-group
 * picker and, on OK, run a generation command by its path through tellaRio.Factory.ExecudeCommand,
 * so those path strings must match the CommandAttribute values. PageEdit opens a designer for a
 * page owner and returns its window.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.IDE;
using PortalBuilder.IDEServices;

namespace PortalBuilder.IDEServices
{
  [CommandAttribute("IDE\\Pages\\Edit\\")]
  public class PageEdit : AbstractCommand
  {
    public PageEdit()
    {
      // CommandID repeats the path given in the CommandAttribute.
      CommandID = "IDE\\Pages\\Edit\\";
    }

    public override object Run()
    {
      // Owner is cast with as, so a non-page owner leaves portalPage null. Unlike the data group
      // Edit commands, no existing designer is searched for, so each run opens a new one.
      IPortalPage portalPage = Owner as IPortalPage;
      IModelDesigner designer = Base.Factory.oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.
        Create(portalPage.Type);
      // The window is shown and selected before the model is assigned. The window, not the page,
      // is what Run returns.
      IWorkspaceWindow window = oXWorkSpace.WorkSpace.ShowWindowContent(designer);
      window.SelectWindow();
      designer.Model = portalPage;
      return window;
    }

  }

  #region PortalPage Services

  [CommandAttribute("IDE\\Pages\\PortalPage\\New\\")]
  public class CreateNewPage : AbstractCommand
  {
    public CreateNewPage()
    {
      CommandID = "IDE\\Pages\\PortalPage\\New\\";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      // The service result is cast directly, so a registered service of another type throws
      // InvalidCastException.
      IPageGeneratorService pageServices = (IPageGeneratorService)oXIDEServices.Services.GetService(typeof(IPageGeneratorService));
      retModel = pageServices.GenerateNewPage();

      // m_Owner is cleared after generation, so the command instance keeps no reference to the
      // owner once Run returns.
      m_Owner = null;
      return retModel;
    }
  }

  #endregion

  #region InsertPage Services

  [CommandAttribute("IDE\\Pages\\PortalInsertPage\\New\\")]
  public class CreateBlankInsertPage : AbstractCommand
  {
    public CreateBlankInsertPage()
    {
      CommandID = "IDE\\Pages\\PortalInsertPage\\New\\";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      // An owner that is not an IDataGroup skips the service call. Run then returns null, and the
      // owner is cleared anyway.
      if (m_Owner is IDataGroup)
      {
        IDataGroup group = m_Owner as IDataGroup;
        IPageGeneratorService pageServices = (IPageGeneratorService)oXIDEServices.Services.GetService(typeof(IPageGeneratorService));
        retModel = pageServices.GenerateBlankInsertPage(group);
      }
      m_Owner = null;
      return retModel;
    }
  }

  [CommandAttribute("IDE\\Pages\\PortalInsertPage\\NewByTemplate\\")]
  public class CreateInsertPage : AbstractCommand
  {
    public CreateInsertPage()
    {
      CommandID = "IDE\\Pages\\PortalInsertPage\\NewByTemplate\\";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      if (m_Owner is IDataGroup)
      {
        IDataGroup group = m_Owner as IDataGroup;
        IPageGeneratorService pageServices = (IPageGeneratorService)oXIDEServices.Services.GetService(typeof(IPageGeneratorService));
        retModel = pageServices.GenerateInsertPage(group);
      }
      m_Owner = null;
      return retModel;
    }
  }

  [CommandAttribute("IDE\\Pages\\PortalInsertPage\\NewByWizard\\")]
  public class CreateInsertPageW : AbstractCommand
  {
    public CreateInsertPageW()
    {
      CommandID = "IDE\\Pages\\PortalInsertPage\\NewByWizard\\";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      // The picker is created by the dialog factory from the interface name and wrapped in a
      // workspace dialog.
      ISelectDataGroupDialog dialog = Base.Factory.oXFactory<IDialogContent, IDEDialogBuilder>.Factory.
              Create(typeof(ISelectDataGroupDialog).Name) as ISelectDataGroupDialog;
      IWorkspaceDialog workdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
      System.Windows.Forms.DialogResult rs = workdialog.ShowWorkspaceDialog();
      if (rs == System.Windows.Forms.DialogResult.OK)
      {
        // Forwards the chosen group to CreateInsertPage by its path. The result is cast with as,
        // so a non-page result, or a group the target rejects, gives null.
        retModel = tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalInsertPage\\NewByTemplate\\", dialog.DataGroup) as IPortalPage;
      }
      return retModel;
    }
  }

  [CommandAttribute("IDE\\Pages\\PortalInsertPage\\Blank\\")]
  public class CreateInsertPageBlank : AbstractCommand
  {
    public CreateInsertPageBlank()
    {
      CommandID = "IDE\\Pages\\PortalInsertPage\\Blank\\";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      ISelectDataGroupDialog dialog = Base.Factory.oXFactory<IDialogContent, IDEDialogBuilder>.Factory.
              Create(typeof(ISelectDataGroupDialog).Name) as ISelectDataGroupDialog;
      IWorkspaceDialog workdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
      System.Windows.Forms.DialogResult rs = workdialog.ShowWorkspaceDialog();
      if (rs == System.Windows.Forms.DialogResult.OK)
      {
        // The Blank variant forwards to the New path, which is handled by CreateBlankInsertPage.
        retModel = tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalInsertPage\\New\\", dialog.DataGroup) as IPortalPage;
      }
      return retModel;
    }
  }

  #endregion

  #region PreviewPage Services

  [CommandAttribute("IDE\\Pages\\PortalPreviewPage\\NewByTemplate\\")]
  public class CreatePreviewPage : AbstractCommand
  {
    public CreatePreviewPage()
    {
      // CommandID here is the short name "CreatePreviewPage", not the attribute path. The same
      // holds for the next two preview commands.
      CommandID = "CreatePreviewPage";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      if (m_Owner is IDataGroup)
      {
        IDataGroup group = m_Owner as IDataGroup;
        IPageGeneratorService pageServices = (IPageGeneratorService)oXIDEServices.Services.GetService(typeof(IPageGeneratorService));
        // Builds a preview page from the data group's template through the generator service.
        retModel = pageServices.GeneratePreviewPage(group);
      }

      m_Owner = null;
      return retModel;
    }
  }

  [CommandAttribute("IDE\\Pages\\PortalPreviewPage\\New\\")]
  public class CreateBlankPreviewPage : AbstractCommand
  {
    public CreateBlankPreviewPage()
    {
      CommandID = "CreateBlankPreviewPage";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      if (m_Owner is IDataGroup)
      {
        IDataGroup group = m_Owner as IDataGroup;
        IPageGeneratorService pageServices = (IPageGeneratorService)oXIDEServices.Services.GetService(typeof(IPageGeneratorService));
        // Blank preview pages come from GenerateBlankPreviewPage for the same IDataGroup owner.
        retModel = pageServices.GenerateBlankPreviewPage(group);
      }
      m_Owner = null;
      return retModel;
    }
  }

  [CommandAttribute("IDE\\Pages\\PortalPreviewPage\\DataGroupView\\NewByTemplate\\")]
  public class CreateViewPreviewPage : AbstractCommand
  {
    public CreateViewPreviewPage()
    {
      CommandID = "CreateViewPreviewPage";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      // Only an IDataViewGroup owner is accepted. It is passed to the GeneratePreviewPage overload
      // that takes a data view group.
      if (m_Owner is IDataViewGroup)
      {
        IDataViewGroup group = (IDataViewGroup)m_Owner;
        IPageGeneratorService pageServices = (IPageGeneratorService)oXIDEServices.Services.GetService(typeof(IPageGeneratorService));
        retModel = pageServices.GeneratePreviewPage((IDataViewGroup)m_Owner);
      }
      m_Owner = null;
      return retModel;
    }
  }

  /// <summary>
  /// Data views are shown in the picker; a chosen data view goes to the data-view NewByTemplate command,
  /// and any other item goes to the NewByTemplate command, which only builds a page for an IDataGroup.
  /// </summary>
  [CommandAttribute("IDE\\Pages\\PortalPreviewPage\\NewByWizard\\")]
  public class CreatePreviewPageW : AbstractCommand
  {
    public CreatePreviewPageW()
    {
      CommandID = "IDE\\Pages\\PortalPreviewPage\\NewByWizard\\";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      ISelectDataGroupDialog dialog = Base.Factory.oXFactory<IDialogContent, IDEDialogBuilder>.Factory.
              Create(typeof(ISelectDataGroupDialog).Name) as ISelectDataGroupDialog;
      // ShowDataGroupViews is set only in this wizard, so this is the one picker here that is told
      // to list data views.
      dialog.ShowDataGroupViews = true;
      IWorkspaceDialog workdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
      System.Windows.Forms.DialogResult rs = workdialog.ShowWorkspaceDialog();
      if (rs == System.Windows.Forms.DialogResult.OK)
      {
        if (dialog.DataGroup is IDataViewGroup)
          retModel = tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalPreviewPage\\DataGroupView\\NewByTemplate\\", dialog.DataGroup) as IPortalPage;
        else
          retModel = tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalPreviewPage\\NewByTemplate\\", dialog.DataGroup) as IPortalPage;
      }
      return retModel;
    }
  }

  [CommandAttribute("IDE\\Pages\\PortalPreviewPage\\Blank\\")]
  public class CreatePreviewBlank : AbstractCommand
  {
    public CreatePreviewBlank()
    {
      CommandID = "IDE\\Pages\\PortalPreviewPage\\Blank\\";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      ISelectDataGroupDialog dialog = Base.Factory.oXFactory<IDialogContent, IDEDialogBuilder>.Factory.
              Create(typeof(ISelectDataGroupDialog).Name) as ISelectDataGroupDialog;
      IWorkspaceDialog workdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
      System.Windows.Forms.DialogResult rs = workdialog.ShowWorkspaceDialog();
      if (rs == System.Windows.Forms.DialogResult.OK)
      {
        // Forwards to the PortalPreviewPage New path, handled by CreateBlankPreviewPage, which
        // returns null unless the chosen item is an IDataGroup.
        retModel = tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalPreviewPage\\New\\", dialog.DataGroup) as IPortalPage;
      }
      return retModel;
    }
  }

  #endregion

  #region SelectPage Services

  [CommandAttribute("IDE\\Pages\\PortalSelectPage\\NewByTemplate\\")]
  public class CreateSelectPage : AbstractCommand
  {
    public CreateSelectPage()
    {
      CommandID = "IDE\\Pages\\PortalSelectPage\\NewByTemplate\\";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      if (m_Owner is IDataGroup)
      {
        IDataGroup group = m_Owner as IDataGroup;
        IPageGeneratorService pageServices = (IPageGeneratorService)oXIDEServices.Services.GetService(typeof(IPageGeneratorService));
        // Select pages use GenerateSelectPage and the same owner-check, generate, clear sequence
        // as the other template commands.
        retModel = pageServices.GenerateSelectPage(group);
      }
      m_Owner = null;
      return retModel;
    }
  }

  [CommandAttribute("IDE\\Pages\\PortalSelectPage\\New\\")]
  public class CreateBlankSelectPage : AbstractCommand
  {
    public CreateBlankSelectPage()
    {
      CommandID = "IDE\\Pages\\PortalSelectPage\\New\\";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      if (m_Owner is IDataGroup)
      {
        IDataGroup group = m_Owner as IDataGroup;
        IPageGeneratorService pageServices = (IPageGeneratorService)oXIDEServices.Services.GetService(typeof(IPageGeneratorService));
        // Blank select pages come from GenerateBlankSelectPage. A non-IDataGroup owner gives null.
        retModel = pageServices.GenerateBlankSelectPage(group);
      }
      m_Owner = null;
      return retModel;
    }
  }

  [CommandAttribute("IDE\\Pages\\PortalSelectPage\\NewByWizard\\")]
  public class CreateSelectPageW : AbstractCommand
  {
    public CreateSelectPageW()
    {
      CommandID = "IDE\\Pages\\PortalSelectPage\\NewByWizard\\";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      ISelectDataGroupDialog dialog = Base.Factory.oXFactory<IDialogContent, IDEDialogBuilder>.Factory.
              Create(typeof(ISelectDataGroupDialog).Name) as ISelectDataGroupDialog;
      IWorkspaceDialog workdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
      System.Windows.Forms.DialogResult rs = workdialog.ShowWorkspaceDialog();
      if (rs == System.Windows.Forms.DialogResult.OK)
      {
        // The wizard forwards to CreateSelectPage through its NewByTemplate path.
        retModel = tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalSelectPage\\NewByTemplate\\", dialog.DataGroup) as IPortalPage;
      }
      return retModel;
    }
  }

  [CommandAttribute("IDE\\Pages\\PortalSelectPage\\Blank\\")]
  public class CreateSelectBlank : AbstractCommand
  {
    public CreateSelectBlank()
    {
      CommandID = "IDE\\Pages\\PortalSelectPage\\Blank\\";
    }

    public override object Run()
    {
      IPortalPage retModel = null;
      ISelectDataGroupDialog dialog = Base.Factory.oXFactory<IDialogContent, IDEDialogBuilder>.Factory.
              Create(typeof(ISelectDataGroupDialog).Name) as ISelectDataGroupDialog;
      IWorkspaceDialog workdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
      System.Windows.Forms.DialogResult rs = workdialog.ShowWorkspaceDialog();
      if (rs == System.Windows.Forms.DialogResult.OK)
      {
        // Forwards to CreateBlankSelectPage through its New path. A cancelled picker returns null
        // without running any command.
        retModel = tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalSelectPage\\New\\", dialog.DataGroup) as IPortalPage;
      }
      return retModel;
    }
  }

  #endregion
}
