/*
 * Assembly-level attribute whose item build runs the base build first, then passes this assembly
 * to tellaRio.Factory.AddCommands.
 */
using System;
using PortalBuilder.Base;

[assembly: PortalBuilder.Commands.Addin]

namespace PortalBuilder.Commands
{
  [AttributeUsage(AttributeTargets.Assembly)]
  public class Addin : AddinAttribute
  {
    public Addin()
    { }

    public override void BildItems()
    {
      base.BildItems();
      tellaRio.Factory.AddCommands(this.GetType().Assembly);
    }
  }
}
