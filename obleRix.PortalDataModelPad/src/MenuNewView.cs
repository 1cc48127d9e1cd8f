/*
 * Context menu command, registered under three pad menu paths, that runs the IDE's new data view
 * group command. If a view group comes back, it opens a model designer for that group and brings
 * the designer's window to the front.
 */
using System;
using System.Text;
using PortalBuilder.Base;
using PortalBuilder.IDEServices;
using PortalBuilder.IDE;
using PortalBuilder.Model;

namespace PortalBuilder.DatabaseTreePad
{
    using static PortalBuilder.IDE.cydeNex;
    [oXMenuItem(@"IDE\DatabaseTreePad\ConextMenu\DataGroupView\New\", 0),
    oXMenuItem(@"IDE\DatabaseTreePad\ConextMenu\DataModel\NewView\", 0),
    oXMenuItem(@"IDE\DatabaseTreePad\ConextMenu\Views\NewView\", 0)]
    public class MenuNewView : AbstractMenuCommand
    {
        public MenuNewView()
        {
            Path = @"IDE\DatabaseTreePad\ConextMenu\DataGroupView\New\";
            Index = 2;
            Text = Language.GetString("STR_New_View");
        }
        public override object Run()
        {
            IDataViewGroup dg = tellaRio.Factory.ExecudeCommand(@"IDE\DataGroupView\New\", null) as IDataViewGroup;
            if (dg != null)
            {
                    IModelDesigner  modelDesigner = null;
                        // The factory picks the designer from the group's Type. The designer is
                        // shown, then given the group as its model, and then its window is
                        // selected.
                        modelDesigner = Base.Factory.oXFactory<IModelDesigner,ModelDesignerBuider>.Factory.Create(dg.Type);
                    oXWorkSpace.WorkSpace.ShowWindowContent(modelDesigner);
                        modelDesigner.Model = dg;
                    modelDesigner.WorkspaceWindow.SelectWindow();
            }
            // Returns the new group, or null when the command produced no data view group.
            return dg;
        }

    }

}
