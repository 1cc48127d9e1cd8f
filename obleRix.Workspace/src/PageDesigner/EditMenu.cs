/*
 * Edit entry of the main menu: running it does nothing, and each popup decides whether it is
 * enabled from the active designer's selected element.
 */
using System;
using PortalBuilder.Base;
using PortalBuilder.IDE;

namespace PageDesigner
{
	[oXMenuItemAttribute("PortalBuider\\MainMenu\\Edit\\", 1)]
	public class EditMenu : AbstractMenuCommand
	{
	    public EditMenu()
	    {
		    this.Text = cydeNex.Language.GetString("STR_EDIT");
            Index = 1;
	    }


	    public override object Run()
	    {
			return null;
	    }


        public override void OnParentPopup()
		{
			base.OnParentPopup();
			// Once an element is stored in m_Owner, later popups enable the item without asking
			// the designer again.
			if (m_Owner != null){
			  IsEnabled = true;
			  return;
			}

			IModelDesigner designer = null;
			if (oXWorkSpace.WorkSpace.ActivWindow != null && oXWorkSpace.WorkSpace.ActivWindow.WindowContent is IModelDesigner){
					designer = oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IModelDesigner;
					m_Owner = designer.SelectedElement;
					IsEnabled = m_Owner != null;
					return;
			}
			IsEnabled = false;
			
		}
	}
}
