/*
 * Output pad contract: Write and WriteLine, each with or without an OutputMsgStyle, and Clear.
 */
namespace PortalBuilder.IDE
{
    public interface IOutputPad : IPadContent
    {
        void Write(string msg);

        void WriteLine(string msg);
                
        void Write(string msg, OutputMsgStyle msgStyle);

        void WriteLine(string msg, OutputMsgStyle msgStyle);
        
        void Clear();
    }

}
