/*
 * Add-in entry point: registers the built-in row actions with the action manager.
 */
using System;
using PortalBuilder.Base;

[assembly: PortalBuilder.Actions.Addin]

namespace PortalBuilder.Actions
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public override void BildItems()
        {
            base.BildItems();
            oXActionManager.Manager.AddActions(GetType().Assembly);
        }
    }
}
