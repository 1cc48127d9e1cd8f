/*
 * Context menu command on the data view group menu. It asks the IDE to create a portal preview
 * page from a template for the item the menu was opened on.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.Base;
using PortalBuilder.Model;
namespace PortalBuilder.DatabaseTreePad
{
    using static PortalBuilder.IDE.cydeNex;
    [oXMenuItem(@"IDE\DatabaseTreePad\ConextMenu\DataGroupView\PortalPreviewPage\", 4)]
    public class MenuViewCreatePreviewPage : AbstractMenuCommand
    {
        public MenuViewCreatePreviewPage()
        {
            Path = @"IDE\DatabaseTreePad\ConextMenu\DataGroupView\PortalPreviewPage\";
            Index = 4;
            Text = Language.GetString("STR_Generate_PreviewPage");
        }

        /// <summary>
        /// Enables the item only when the owner is an IDataGroup. For any other owner, including
        /// null, the item is disabled.
        /// </summary>
        public override void OnParentPopup()
        {
            base.OnParentPopup();
            if (m_Owner is IDataGroup)
                IsEnabled = true;
            else IsEnabled = false;
        }
        public override object Run()
        {
            return tellaRio.Factory.ExecudeCommand(@"IDE\Pages\PortalPreviewPage\DataGroupView\NewByTemplate\", Owner);
        }
    }
}
