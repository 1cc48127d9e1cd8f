/*
 * Context menu command that passes its owner to the IDE's data view group edit command. It returns
 * the result cast to IDataGroup, which is null when the result is of any other type.
 */
using System;
using System.Text;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
namespace PortalBuilder.DatabaseTreePad
{
    using static PortalBuilder.IDE.cydeNex;
    [oXMenuItem(@"IDE\DatabaseTreePad\ConextMenu\DataGroupView\Edit\", 1)]
    public class MenuViewEditDatGroup : AbstractMenuCommand
    {
        public MenuViewEditDatGroup()
        {

            Path = @"IDE\DatabaseTreePad\ConextMenu\DataGroup\Edit\";
            Index = 0;
            Text = Language.GetString("STR_Edit_DataVewGroup");
        }

        public override object Run()
        {
            return tellaRio.Factory.ExecudeCommand(@"IDE\DataGroupView\Edit\", Owner) as IDataGroup;
        }
    }
}
