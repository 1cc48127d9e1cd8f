/*
 * A plain list of window contents, and event data that carries one window content.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.IDE
{
    public class WindowContentCollection:List <IWindowContent >
    {
        public WindowContentCollection()
        {

        }
    }

    public class WindowContentEventArgs : EventArgs
    {
        private IWindowContent content;
        public IWindowContent Content
        {
            get { return content; }
            // Settable after construction, so any handler that receives the same event data can
            // replace the content.
            set { content = value; }
        }
        public WindowContentEventArgs(IWindowContent content)
        {
            this.content = content;
        }

    }
}
