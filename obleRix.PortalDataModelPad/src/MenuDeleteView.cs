/*
 * Delete entry in the context menu of a data group view in the database tree pad. Running it hands
 * the menu's Owner to the IDE\DataGroupView\Delete\ command and returns that command's result.
 */
using System;
using System.Text;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
namespace PortalBuilder.DatabaseTreePad
{
    using static PortalBuilder.IDE.cydeNex;
    [oXMenuItem(@"IDE\DatabaseTreePad\ConextMenu\DataGroupView\Delete\", 20)]
    public class MenuDeleteView : AbstractMenuCommand
    {

        public MenuDeleteView()
        {

            Path = @"IDE\DatabaseTreePad\ConextMenu\DataGroupView\Delete\";
            Index = 3;
            Text = Language.GetString("STR_Delete");
        }

        public override object Run()
        {
            return tellaRio.Factory.ExecudeCommand(@"IDE\DataGroupView\Delete\", Owner);
                
        }
        /// <summary>
        /// Adds nothing to the base popup handling.
        /// </summary>
        public override void OnParentPopup()
        {
            base.OnParentPopup();
        }
    }

}
