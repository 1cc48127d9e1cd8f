/*
 * Registers this assembly's actions with the action manager when the host builds add-in items,
 * after the base items.
 */
using System;
using PortalBuilder.Base;

[assembly: PortalBuilder.Actions.Addin]
namespace PortalBuilder.Actions
{
  [System.AttributeUsage(System.AttributeTargets.Assembly)]
  public class Addin : AddinAttribute
  {
    public Addin(): base()
      {
    }
    public override void BildItems()
    {
      base.BildItems();
      oXActionManager.Manager.AddActions(this.GetType().Assembly);
     }
  }
}
