/*
 * Add-in entry point: registers the set-row-values action with the action manager.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Actions;

[assembly: obleRix.SetRowValuesAction.Addin]

namespace obleRix.SetRowValuesAction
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
