/*
 * Extends IModelDesigner with a single parameterless OnDelete call.
 */
namespace PortalBuilder.IDE
{
    public interface IProcessModelDesigner: IModelDesigner   
    {
	
	void OnDelete();
    }    
}
