using System;

namespace ZalmeDor.About
{
    /// <summary>
    /// Arguments of the event raised when a form asks to be closed.
    /// </summary>
    public class CloseFrmEventArgs : EventArgs
    {
    }
}
