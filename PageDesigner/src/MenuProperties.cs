/*
 * Properties command for the page designer's context menu. It is enabled whenever the active
 * workspace window holds an IModelDesigner. Run passes m_Owner, cast to IPortalControl, together
 * with that designer to oXModelPropertyEditroFactory.ShowPropertyEditor; the designer is null when
 * no designer window is active. Any exception is shown in a message box, then m_Owner is cleared.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.Base.Undo;

namespace PageDesigner
{
    [oXMenuItem("PortalBulder\\PageDesigner\\ConextMenu\\Properties\\", 4)]
    public class MenuProperties : AbstractMenuCommand
    {		
        public MenuProperties()
        {
        	this.Text = cydeNex.Language.GetString("STR_Properties");
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();			
            IModelDesigner designer = null;
			if (oXWorkSpace.WorkSpace.ActivWindow == null || !(oXWorkSpace.WorkSpace.ActivWindow.WindowContent is IModelDesigner))
			{
				IsEnabled = false;
				return;
			}
			else
			{
				designer = oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IModelDesigner;
				IsEnabled = true;
			}
        }

        public override void OnPopup()
        {
            base.OnPopup();
        }

        public override object Run()
        {

			IPortalControl control = this.m_Owner as IPortalControl;
			
			try 
			{
				
				IModelDesigner modelDesigner = null;
				if (oXWorkSpace.WorkSpace.ActivWindow != null && oXWorkSpace.WorkSpace.ActivWindow.WindowContent is IModelDesigner)
				   modelDesigner = oXWorkSpace.WorkSpace.ActivWindow.WindowContent as IModelDesigner;
				
			    // The control is null when m_Owner is not an IPortalControl, and it is passed on
			    // as it is.
			    oXModelPropertyEditroFactory.ShowPropertyEditor(control, modelDesigner);		    
			}
			catch (Exception exc)
			{
				MessageBox.Show(exc.ToString());
			}
			
			this.m_Owner = null;
			
			return null;		
        }
    }
}
