/*
 * Three validation commands, for process, navigation and layout, that share one shape. Each writes
 * a bold header line to the IDE output. It then asks tellaRio.Factory for the commands registered
 * under its own validation path, with a null owner. It writes how many rule commands were created
 * and returns true. Run is not called on the created rule commands in this code, so the result
 * does not depend on them.
 */
using System;
using System.Collections.Generic;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using System.Drawing;

namespace PortalBuilder.Commands
{
  [CommandAttribute("IDE\\Portal\\Validation\\Process\\")]
  public class ProcessValidate : AbstractCommand
  {
    #region ICommand Members

    public ProcessValidate()
    { }

    public override object Run()
    {
      oXIDEOutput.WriteLine("------ Validating Process ------ ", OutputMsgStyle.ByFontStyle(FontStyle.Bold));

      // The returned sequence is copied into a List so its Count can be read for the summary line.
      List<ICommand> com = new List<ICommand>(tellaRio.Factory.CreateCommands("IDE\\Portal\\Validation\\Process\\", null));

      oXIDEOutput.WriteLine(String.Format("{0} validation rules.", com.Count, OutputMsgStyle.Default));
      return true;
    }

    #endregion
  }

  [CommandAttribute("IDE\\Portal\\Validation\\Navigation\\")]
  public class NavigationValidate : AbstractCommand
  {
    #region ICommand Members

    public NavigationValidate()
    { }

    public override object Run()
    {
      oXIDEOutput.WriteLine("------ Validating Navigation ------ ", OutputMsgStyle.ByFontStyle(FontStyle.Bold));

      // The same lookup under the navigation path. No owner is passed to the created rule
      // commands.
      List<ICommand> com = new List<ICommand>(tellaRio.Factory.CreateCommands("IDE\\Portal\\Validation\\Navigation\\", null));

      oXIDEOutput.WriteLine(String.Format("{0} validation rules.", com.Count, OutputMsgStyle.Default));
      return true;
    }

    #endregion
  }

  [CommandAttribute("IDE\\Portal\\Validation\\Layout\\")]
  public class LayoutValidate : AbstractCommand
  {
    #region ICommand Members

    public LayoutValidate()
    { }

    public override object Run()
    {
      oXIDEOutput.WriteLine("------ Validating Layout ------ ", OutputMsgStyle.ByFontStyle(FontStyle.Bold));

      // The same lookup under the layout path. The result is again only counted.
      List<ICommand> com = new List<ICommand>(tellaRio.Factory.CreateCommands("IDE\\Portal\\Validation\\Layout\\", null));

      oXIDEOutput.WriteLine(String.Format("{0} validation rules.", com.Count, OutputMsgStyle.Default));
      return true;
    }

    #endregion
  }
}
