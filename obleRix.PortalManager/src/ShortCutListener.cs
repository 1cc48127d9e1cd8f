/*
 * Turns key presses into editor actions, but only when Ctrl is held and the shortcut provider has
 * a previous key recorded. Save keys run a named save command under a shared lock. Number, numpad
 * and some punctuation keys toggle a workspace pad through ShowHidePad. Other letters run
 * validation or deploy commands by name.
 */
using System.Windows.Forms;

using PortalBuilder.IDE;
using PortalBuilder.Base.ShortCut;
using PortalBuilder.Base;
using PortalBuilder.PortalManager.SaverLoader;



namespace PortalBuilder.PortalManager
{
    public class ShortCutListener : IShortCutListener
    {
        /// <summary>
        /// Static, so every listener instance shares it; only the save branch takes it, which keeps
        /// saves from any instance running one at a time.
        /// </summary>
        static object lockObject = new object();     

        public ShortCutListener()
        {
            

        }

        ~ShortCutListener()
        {
            
        }

        public void Notify(Keys key, bool shift, bool ctrl, bool alt)
        {
            // With no earlier key recorded, even Ctrl+S does nothing. Keys not matched by a case
            // below are ignored.
            if (ctrl && oXShortCutProvider.Provider.PreviousKey != Keys.None)
            {
                switch (key)
                { 
                
                    case Keys.S:
                        // Shift chooses SaveAsPortal over SavePortal. Both run by command name
                        // with a null argument.
                        lock (lockObject)
                        {
                            //Save...e
                            if (shift)
                            {
                                tellaRio.Factory.ExecudeCommand("SaveAsPortal",null);
                            }
                            else
                            {
                                tellaRio.Factory.ExecudeCommand("SavePortal",null);
                            }
                           
                        }
                        break;

                    // Each pad has a top-row digit, a numpad digit and, from 2 to 7, a punctuation
                    // key. For example, Ctrl+2, Ctrl+NumPad2 and Ctrl+/ all toggle
                    // PropertyGridPad. The pad is named by its enum member's name string.
                    case Keys.D1:
                    case Keys.NumPad1:
                        ShowHidePad(WorkspacePadsEnum.ToolboxPad.ToString());
                        break;

                    case Keys.OemQuestion:
                    case Keys.D2:
                    case Keys.NumPad2:
                        ShowHidePad(WorkspacePadsEnum.PropertyGridPad.ToString());
                        break;


                    case Keys.Oemtilde:
                    case Keys.D3:
                    case Keys.NumPad3:
                        ShowHidePad(WorkspacePadsEnum.PagesPad.ToString());
                        break;

                    case Keys.OemOpenBrackets:
                    case Keys.D4:
                    case Keys.NumPad4:
                        ShowHidePad(WorkspacePadsEnum.ProcessPad.ToString());
                        break;

                    case Keys.OemPipe:
                    case Keys.D5:
                    case Keys.NumPad5:
                        ShowHidePad(WorkspacePadsEnum.PortalDataModelPad.ToString());
                        break;

                    case Keys.OemCloseBrackets:
                    case Keys.D6:
                    case Keys.NumPad6:
                        ShowHidePad(WorkspacePadsEnum.OutputPad.ToString());
                        break;

                    case Keys.OemQuotes:
                    case Keys.D7:
                    case Keys.NumPad7:
                        ShowHidePad(WorkspacePadsEnum.HelpPad.ToString());
                        break;

                    // Unlike save, validation and deploy run without the lock.
                    case Keys.Q:
                        tellaRio.Factory.ExecudeCommand("Portal.Validation", null);
                        break;


                    case Keys.W:
                        tellaRio.Factory.ExecudeCommand("Portal.Deploy", null);
                        break;
                }
            }
        }

        private void ShowHidePad(string padName)
        {
            // If no pad is found under this name, the toggle does nothing.
            IPadContent view = oXWorkSpace.WorkSpace.Pads[padName];
            if (view != null)
            {
                if (!oXWorkSpace.WorkSpace.WorkspaceLayout.IsPadVisible(view))
                {
                    // Show comes before activate, so the activated pad is already visible. An
                    // already-visible pad is hidden instead.
                    oXWorkSpace.WorkSpace.WorkspaceLayout.ShowPad(view);
                    oXWorkSpace.WorkSpace.WorkspaceLayout.ActivatePad(view);
                }
                else
                {
                    oXWorkSpace.WorkSpace.WorkspaceLayout.HidePad(view);
                }
            }
        }
    }
}
