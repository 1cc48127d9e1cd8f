/*
 * Declares an add-in manager that holds an add-in path, a file extension, a list of directories to
 * skip and an Addins list, with read and build steps and a text-message event.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Collections;
using System.Runtime.Remoting;


namespace PortalBuilder.Base
{
    public interface IPortalAddinManager
    {
        string AddinExtension { get; set; }
        string AddinPath { get; set; }
        ArrayList Addins { get; }
        void ReadAddins();
        void BuildAddins();
        event SendMessageEventHandler OnSendMessage;
        void SendMessage(string msg);
        List<String> SkipDirectories { get; }

    }
}
