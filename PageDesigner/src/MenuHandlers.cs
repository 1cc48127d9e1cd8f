/*
 * Defines the Delete, Copy and Cut context-menu commands for the page designer. Each command
 * registers its menu path and index both in its attribute and in its constructor, and takes its
 * label from the language strings. When the parent menu opens, OnParentPopup enables a command
 * only if the active window shows an IModelDesigner whose matching Allow flag is set. Run passes
 * m_Owner, viewed as an IPortalControl, to the matching method of the active IPageModelDesigner,
 * then clears m_Owner.
 */
using System;
using System.Text;
using PortalBuilder.Base;
using PortalBuilder.Model;
using PortalBuilder.IDE;

namespace PageDesigner
{
    [oXMenuItemAttribute("PortalBulder\\PageDesigner\\ConextMenu\\Delete", 4)]
    public class MenuDelete : AbstractMenuCommand
    {
        public MenuDelete()
        {
            // Path and Index repeat the attribute's values; Copy uses index 0 and Cut uses 1.
            Path = @"PortalBulder\PageDesigner\ConextMenu\Delete";
            Index = 4;
            Text = cydeNex.Language.GetString("STR_Delete");
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();
            IModelDesigner ModelDesigner = null;
            // Disabled when no window is active or its content isn't an IModelDesigner; otherwise
            // AllowDelete decides.
            if (oXWorkSpace.WorkSpace.ActivWindow != null
            && oXWorkSpace.WorkSpace.ActivWindow.WindowContent is IModelDesigner)
            {
                ModelDesigner = oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IModelDesigner;
                IsEnabled = ModelDesigner.AllowDelete;
            }
            else
                IsEnabled = false;
        }

        public override void OnPopup()
        {
            base.OnPopup();
        }

        public override object Run()
        {
            // Null when m_Owner isn't an IPortalControl, and that null is still passed to Delete.
            IPortalControl control = m_Owner as IPortalControl;

            IPageModelDesigner pageModelDesigner = null;

            // Run needs an IPageModelDesigner, not just the IModelDesigner checked when enabling;
            // if the content is only an IModelDesigner, nothing is deleted.
            if (oXWorkSpace.WorkSpace.ActivWindow != null
            && oXWorkSpace.WorkSpace.ActivWindow.WindowContent is IPageModelDesigner)
            {
                pageModelDesigner = oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IPageModelDesigner;
                pageModelDesigner.Delete(control);
            }
            // m_Owner is cleared whether or not the delete ran, so a second Run without a new
            // owner passes null.
            m_Owner = null;
            return null;
        }
    }

    [oXMenuItemAttribute("PortalBulder\\PageDesigner\\ConextMenu\\Copy", 0)]
    public class MenuCopy : AbstractMenuCommand
    {
        public MenuCopy()
        {
            Path = @"PortalBulder\PageDesigner\ConextMenu\Copy";
            Index = 0;
            Text = cydeNex.Language.GetString("STR_Copy");
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();
            IModelDesigner ModelDesigner = null;
            if (oXWorkSpace.WorkSpace.ActivWindow != null
            && oXWorkSpace.WorkSpace.ActivWindow.WindowContent is IModelDesigner)
            {
                ModelDesigner = oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IModelDesigner;
                // Same enabling rule as Delete, using AllowCopy.
                IsEnabled = ModelDesigner.AllowCopy;
            }
            else
                IsEnabled = false;
        }

        public override void OnPopup()
        {
            base.OnPopup();
        }

        public override object Run()
        {
            IPortalControl control = m_Owner as IPortalControl;

            IPageModelDesigner pageModelDesigner = null;

            if (oXWorkSpace.WorkSpace.ActivWindow != null
            && oXWorkSpace.WorkSpace.ActivWindow.WindowContent is IPageModelDesigner)
            {
                pageModelDesigner = oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IPageModelDesigner;
                pageModelDesigner.Copy(control);
            }
            // Cleared after every run, as in Delete.
            m_Owner = null;
            return null;
        }
    }


    [oXMenuItemAttribute("PortalBulder\\PageDesigner\\ConextMenu\\Cut", 1)]
    public class MenuCut : AbstractMenuCommand
    {
        public MenuCut()
        {
            Path = @"PortalBulder\PageDesigner\ConextMenu\Cut";
            Index = 1;
            Text = cydeNex.Language.GetString("STR_Cut");
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();
            IModelDesigner ModelDesigner = null;
            if (oXWorkSpace.WorkSpace.ActivWindow != null
            && oXWorkSpace.WorkSpace.ActivWindow.WindowContent is IModelDesigner)
            {
                ModelDesigner = oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IModelDesigner;
                // AllowCut decides, under the same active-window checks.
                IsEnabled = ModelDesigner.AllowCut;
            }
            else
                IsEnabled = false;
        }

        public override void OnPopup()
        {
            base.OnPopup();
        }

        public override object Run()
        {
            IPortalControl control = m_Owner as IPortalControl;

            IPageModelDesigner pageModelDesigner = null;

            if (oXWorkSpace.WorkSpace.ActivWindow != null
            && oXWorkSpace.WorkSpace.ActivWindow.WindowContent is IPageModelDesigner)
            {
                pageModelDesigner = oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IPageModelDesigner;
                pageModelDesigner.Cut(control);
            }
            // Cleared after every run, as in the other commands.
            m_Owner = null;
            return null;
        }
    }
}
