/*
 * Contract for one settings page: it supplies its title, icon, control, description and Index,
 * tracks unsaved edits through isDirty and DirtyChanged, and exposes the Initialize, Applay,
 * Cancel, Save and Close steps.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace PortalBuilder.IDE
{
    public interface IConfigPad : IDisposable
    {
         string Title { get;}
         Bitmap Icon { get;}
         Control Control { get;}
         void RedrawContent();
         void Initialize();
         void Close() ;
         bool Applay();
         void Cancel()  ;
         bool Save();
         bool isDirty { get;}
         bool IsInitialize { get; }
         event EventHandler DirtyChanged;
         string Description { get;  }
         int Index { get; }
    }
}
