/*
 * Contract for pad content: a Windows Forms Control to host, a settable Title and Icon paired with
 * TitleChanged and IconChanged events, a read-only PadName, and Initialize, IsInitialize and
 * RedrawContent; it extends IDisposable.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
namespace PortalBuilder.IDE
{
    
    public interface IPadContent : IDisposable
    {

        #region Properties
        
        string Title { get; set; }

        Bitmap Icon { get; set; }

        Control Control { get; }

        #endregion Properties

        #region Methods

        void RedrawContent();

        #endregion Methods

        #region Events

        event EventHandler TitleChanged;

        event EventHandler IconChanged;

        #endregion Events
        
                
        
        string PadName { get; }
        
        void Initialize();
        
        bool IsInitialize { get; }
        
        
    }
}
