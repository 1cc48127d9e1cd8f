/*
 * Forwards text to the workspace pad named "OutputPad" if it exists and implements IOutputPad;
 * otherwise each call does nothing. The pad is looked up on every call, so a pad added later is
 * picked up. oXWorkSpace.SetWorkSpace must have been called first, because a null workspace throws
 * when Pads is read.
 */
using System.Threading;

namespace PortalBuilder.IDE
{
    public sealed class oXIDEOutput
    {
        public static  void Write(string msg)
        {
            
            
            if (OutputPad != null)
                OutputPad.Write(msg);
        }
        public static void WriteLine(string msg )
        {

            if (OutputPad != null)
                OutputPad.WriteLine(msg);
          
        }
        public static  void Clear()
        {
            if (OutputPad != null)
                OutputPad.Clear();
        }
        public static void Write(string msg, OutputMsgStyle msgStyle)
        {
           
            if (OutputPad != null )
            {
                OutputPad.Write(msg, msgStyle);
                // The styled overloads block the calling thread for 5 ms after each write; the
                // plain Write and WriteLine overloads do not.
                Thread.Sleep (5);
            }
        }
        public static void WriteLine(string msg, OutputMsgStyle msgStyle)
        {
           
            if (OutputPad != null)
            {
                OutputPad.WriteLine(msg, msgStyle);
                Thread.Sleep(5);
            }
        }

        private static IOutputPad OutputPad
        {
            get{
                    // The "as" cast turns a missing pad, or a pad of another type, into null,
                    // which every caller checks before writing.
                    IOutputPad outPad = oXWorkSpace.WorkSpace.Pads["OutputPad"] as IOutputPad;
                    return outPad;
                }
        }
    }
}
