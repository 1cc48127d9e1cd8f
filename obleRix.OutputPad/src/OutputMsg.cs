/*
 * Carries one queued output-pad message: its text, its style, and whether it is written as it is
 * or placed on a new line when it is shown.
 */
using System;
using System.Windows.Forms;

using PortalBuilder.IDE;

namespace obleRix.OutputPad
{
    enum MsgType : int
    {
        Write = 0,
        WriteLine = 1,
    }

    class OutputMsg
    {
        public MsgType MsgType;
        public String Msg;
        public OutputMsgStyle MsgStyle = null;

        public OutputMsg(MsgType msgType, String msg, OutputMsgStyle msgStyle)
        {
            this.MsgType = msgType;
            this.Msg = msg;
            this.MsgStyle = msgStyle;
        }

    }
}
