/*
 * Pad identifiers numbered from 1, so HelpPad is 7 and the value 0 has no name.
 */
namespace PortalBuilder.IDE
{
    public enum WorkspacePadsEnum
    {
        ToolboxPad = 1,
        PropertyGridPad,
        PagesPad,
        ProcessPad,
        PortalDataModelPad,
		OutputPad,
        HelpPad
        
        
    }
}
