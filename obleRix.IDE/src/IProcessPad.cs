/*
 * Pad contract over a settable IPortalProcessModel, with create, open, rename and delete calls
 * that take no arguments.
 */
using PortalBuilder.Model;

using PortalBuilder.Base;

namespace PortalBuilder.IDE
{
    public interface IProcessPad: IPadContent
    {
		
	
		IPortalProcessModel ProcessModel {get;set;}
        
	        void CreateNewProcess();
	            
	        void OpenProcess();
	        
	        void RenameProcess();
	        
	        void DeleteProcess();
	}
}
