/*
 * Context-menu commands for the data-model tree pad, each attached to one or more menu locations
 * by oXMenuItem attributes. Each constructor sets a path, an order index and a localized caption.
 * Run passes a named command string to tellaRio.Factory.ExecudeCommand, with Owner (the object the
 * menu was opened on) or null. OnParentPopup overrides run before the menu is shown and set
 * IsEnabled. Creating a data group also opens a designer and passes its saves on to the portal
 * manager.
 */
using System;
using System.Text;

using PortalBuilder.Base;
using PortalBuilder.Model;

using PortalBuilder.IDE;

namespace PortalBuilder.DatabaseTreePad
{
  /// <summary>
  /// The same command appears at three menu locations, but the Path set in the constructor names
  /// only the first one.
  /// </summary>
  [oXMenuItem("IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\New\\", 0)]
  [oXMenuItem("IDE\\DatabaseTreePad\\ConextMenu\\DataModel\\NewDataGroup", 0)]
  [oXMenuItem("IDE\\DatabaseTreePad\\ConextMenu\\DataGroups\\NewDataGroup", 0)]
  public class MenuNewDatGroup : AbstractMenuCommand 
  {
    public MenuNewDatGroup()
      : base()
    {
      Path = "IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\New\\";
      Index = 0;
      Text = cydeNex.Language.GetString("STR_New_Data_Group");
   }

    /// <summary>
    /// When the New command returns nothing that is an IDataGroup, no designer opens and null is
    /// returned.
    /// </summary>
    public override object Run()
    {

      IDataGroup dataGroup = tellaRio.Factory.ExecudeCommand("IDE\\DataGroup\\New\\", null) as IDataGroup;
      if (dataGroup != null)
      {

        IModelDesigner designer = null;
        // The designer is chosen from the new group's Type.
        designer = PortalBuilder.Base.Factory.oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create(dataGroup.Type);
 
        (designer as IDataGroupModelDesigner).IsNew = false;
        // The handler is attached before the window is shown, so a save made there reaches
        // Designer_Saved; the window is shown before Model is assigned.
        designer.Saved += new EventHandler(Designer_Saved);

        oXWorkSpace.WorkSpace.ShowWindowContent((IWindowContent)designer);
        designer.Model = dataGroup;
        designer.WorkspaceWindow.SelectWindow();

      }

      return dataGroup;
    }

    // The pad follows the portal manager's DataGroupChanged, so a saved group is handed on.
    void Designer_Saved(object sender, EventArgs e)
    {
      oXPortalManager.Manager.DataGroupChange((sender as IDataGroupModelDesigner).DataGroup);
    }
  }

  [oXMenuItem("IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\Edit\\", 1)]
  public class MenuEditDatGroup : AbstractMenuCommand
  {
    public MenuEditDatGroup()
      : base()
    {
      Path = "IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\Edit\\";
      Index = 0;
      Text = cydeNex.Language.GetString("STR_Edit_Data_Group");
    }

    public override object Run()
    {
      // The as-cast turns any result that is not an IDataGroup into null.
      return tellaRio.Factory.ExecudeCommand("IDE\\DataGroup\\Edit\\", Owner) as IDataGroup;
    }
  }


  /// <summary>
  /// The attribute gives order 20 while Index is set to 2; the separator sets Delete apart from the
  /// items above it.
  /// </summary>
  [oXMenuItem("IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\Delete\\", 20)]
    public class MenuDataGroupDelete : AbstractMenuCommand
  {
    public MenuDataGroupDelete()
      : base()
    {
      Path = "IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\Delete\\";
      Index = 2;
      Text = cydeNex.Language.GetString("STR_Delete");
      m_BeginSeparator = true;
    }
    public override object Run()
    {
      return tellaRio.Factory.ExecudeCommand("IDE\\DataGroup\\Delete\\", Owner);
    }

    /// <summary>
    /// Adds no enabling rule of its own, so the item keeps whatever state the base sets.
    /// </summary>
    public override void OnParentPopup()
    {
      base.OnParentPopup();
    }
  }

  [oXMenuItem("IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\CreateInsertPage\\", 3)]
  [oXMenuItem("IDE\\DatabaseTreePad\\ConextMenu\\ExternalDataGroup\\CreateInsertPage\\", 3)]
  public class MenuCreateInserPage : AbstractMenuCommand
  {
    public MenuCreateInserPage()
      : base()
    {
      Path = "IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\CreateInsertPage\\";
      Index = 3;
      Text = cydeNex.Language.GetString("STR_Generate_InsertPage");
      m_BeginSeparator = true;
    }

    public override void OnParentPopup()
    {
      base.OnParentPopup();

      // Enabled only when the menu was opened on an IDataGroup, and that includes its entry under
      // the ExternalDataGroup menu.
      if (m_Owner is IDataGroup)
      {
        IsEnabled = true;
      }
      else
        IsEnabled = false;

    }

    public override object Run()
    {
      // Owner is passed on as the source group for the insert-page template.
      return tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalInsertPage\\NewByTemplate\\", Owner);
    }
  }

  [oXMenuItem("IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\CreatePreviewPage\\", 4)]
  [oXMenuItem("IDE\\DatabaseTreePad\\ConextMenu\\ExternalDataGroup\\CreatePreviewPage\\", 4)]
  public class MenuCreatePreviewPage : AbstractMenuCommand
  {
    public MenuCreatePreviewPage()
      : base()
    {
      Path = "IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\CreatePreviewPage\\";
      Index = 4;
      Text = cydeNex.Language.GetString("STR_Generate_PreviewPage");

    }

    public override void OnParentPopup()
    {
      base.OnParentPopup();

      // Enabled only for IDataGroup owners.
      if (m_Owner is IDataGroup)
      {
        IsEnabled = true;
      }
      else
        IsEnabled = false;
    }


    public override object Run()
    {
      return tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalPreviewPage\\NewByTemplate\\", Owner);
    }
  }

  [oXMenuItem("IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\CreateSelectPage\\", 5)]
  [oXMenuItem("IDE\\DatabaseTreePad\\ConextMenu\\ExternalDataGroup\\CreateSelectPage\\", 5)]
  public class MenuCreateSelectPage : AbstractMenuCommand
  {
    public MenuCreateSelectPage()
      : base()
    {
      Path = "IDE\\DatabaseTreePad\\ConextMenu\\DataGroup\\CreateSelectPage\\";
      Index = 5;
      Text = cydeNex.Language.GetString("STR_Generate_SelectPage");
    }

    public override void OnParentPopup()
    {
      base.OnParentPopup();

      // Enabled only for IDataGroup owners.
      if (m_Owner is IDataGroup)
      {
        IsEnabled = true;
      }
      else
        IsEnabled = false;
    }

    public override object Run()
    {
      return tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalSelectPage\\NewByTemplate\\", Owner);
    }
  }

  [oXMenuItem("IDE\\DatabaseTreePad\\ConextMenu\\DataModel\\ExternalTables\\", 5)]
  public class ExternalTables : AbstractMenuCommand
  {

    public ExternalTables()
      : base()
    {
      Path = "IDE\\DatabaseTreePad\\ConextMenu\\DataModel\\ExternalTables\\";
      Index = 5;
      Text = cydeNex.Language.GetString("STR_External_DataGroups");

    
    }

    public override void OnParentPopup()
    {
      base.OnParentPopup();

      // Disabled once the portal's data model has external groups, so the command is offered only
      // while none are set.
      IsEnabled = (oXPortalManager.Manager.Portal.DataModel.ExternalDataGroups != null) ? false : true;

    }

    public override object Run()
    {
      // Takes no owner, since the command applies to the whole data model and not to a selected
      // node.
      return tellaRio.Factory.ExecudeCommand("IDE\\DataGroups\\External\\", null);

    }
  }
 
  
}
