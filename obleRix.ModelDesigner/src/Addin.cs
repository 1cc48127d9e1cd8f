/*
 * Add-in entry point. When the host builds its items, it registers this assembly's menu items
 * (the Designers menu and the Edit menu's Undo, Redo, Cut, Copy, Paste and Delete), the commands
 * those items, the toolbar and the shortcuts run, the model designer toolbar and the Ctrl+D
 * designer shortcuts.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.Base.ShortCut;
using PortalBuilder.IDEServices;

[assembly: PortalBuilder.ModelDesigner.Addin]

namespace PortalBuilder.ModelDesigner
{
    [AttributeUsage(AttributeTargets.Assembly)]
    public class Addin : AddinAttribute
    {
        public Addin() : base()
        {
        }

        public override void BildItems()
        {
            base.BildItems();
            IMenuService menuService = (IMenuService)oXIDEServices.Services.GetService(typeof(IMenuService));
            menuService.AddMenuCommand(GetType().Assembly);

            // The commands carry their IDs in their constructors only, so they are added by ID.
            tellaRio.Factory.AddCommand("Undo", typeof(ModelDesignerUndoCommand));
            tellaRio.Factory.AddCommand("Redo", typeof(ModelDesignerRedoCommand));
            tellaRio.Factory.AddCommand("Cut", typeof(ModelDesignerCutCommand));
            tellaRio.Factory.AddCommand("Copy", typeof(ModelDesignerCopyCommand));
            tellaRio.Factory.AddCommand("Paste", typeof(ModelDesignerPasteCommand));
            tellaRio.Factory.AddCommand("Delete", typeof(ModelDesignerDeleteCommand));

            IToolBarService toolBarService = (IToolBarService)oXIDEServices.Services.GetService(typeof(IToolBarService));
            toolBarService.Add(new ToolBarCommandProvider());

            oXShortCutProvider.Provider.Attach(new ShortCutListener());
        }
    }
}
