/*
 * Turns two-key shortcuts beginning with D into designer windows in the workspace. Notify checks
 * that the key before the current one was D, then maps the current key to a designer kind, or to a
 * layout-from-template command. ShowDesigner looks for an open window of that kind in the
 * workspace's window list. It brings that window to front, shows it if it is not yet hosted, or
 * creates one through the designer factory.
 */
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.Base.ShortCut;
using IO = System.IO;
using PortalBuilder.IDE;


namespace PortalBuilder.ModelDesigner
{
    public class ShortCutListener : IShortCutListener
    {
        bool m_State = false;

        public ShortCutListener()
        {


        }

        ~ShortCutListener()
        {

        }

        /// <summary>
        /// Picks a window in three stages: a scan of open windows, special creation for some kinds,
        /// then a general factory fallback at the end.
        /// </summary>
        void ShowDesigner(ModelDesignaersEnum modelDesigner)
        {
            IWindowContent window = null;

            switch (modelDesigner)
            {
                case ModelDesignaersEnum.SecurityDesigner:

                    // No break follows a match, so if several windows match, the last one in
                    // WindowContents order is used.
                    foreach (IWindowContent win in oXWorkSpace.WorkSpace.WindowContents)
                    {
                        if (win is ISecurityModelDesigner)
                            window = win;
                    }

                    break;

                case ModelDesignaersEnum.LanguageDesigner:

                    foreach (IWindowContent win in oXWorkSpace.WorkSpace.WindowContents)
                    {
                        if (win is ILanguageModelDesigner)
                            window = win;
                    }

                    break;

                case ModelDesignaersEnum.NavigationModel:

                    foreach (IWindowContent win in oXWorkSpace.WorkSpace.WindowContents)
                    {
                        if (win is INavigationDesigner)
                            window = win;
                    }


                    // The navigation designer is built here rather than by the general fallback so
                    // its Model can be set to the portal's navigation model, which the fallback
                    // never assigns.
                    if (window == null)
                    {
                        window = oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create(modelDesigner.ToString());
                        (window as IModelDesigner).Model = oXPortalManager.Manager.Portal.NavigationModel;

                    }

                    break;

                case ModelDesignaersEnum.LayoutDesigner:

                    foreach (IWindowContent win in oXWorkSpace.WorkSpace.WindowContents)
                    {
                        if (win is ILayoutModelDesigner)
                            window = win;
                    }

                    break;

                case ModelDesignaersEnum.OrganizationDesigner:

                    foreach (IWindowContent win in oXWorkSpace.WorkSpace.WindowContents)
                    {
                        if (win is IOrganizationModelDesigner)
                            window = win;
                    }

                    // The "as" cast gives null if the command returns nothing or a non-window
                    // result; the code then falls through to factory creation below.
                    if (window == null)
                        window = tellaRio.Factory.ExecudeCommand("IDE\\Organization\\Open\\", null) as IWindowContent;

                    break;
            }


            // A window with no WorkspaceWindow has not been hosted yet, such as one just created
            // above, so it is shown; a hosted one is only selected.
            if (window != null)
            {
                if (window.WorkspaceWindow == null)
                {
                    oXWorkSpace.WorkSpace.ShowWindowContent(window);
                }
                else window.WorkspaceWindow.SelectWindow();
            }
            else
            {
                // The factory key is the enum member's name, for example "LayoutDesigner" for
                // a layout designer.
                window = oXFactory<IModelDesigner, ModelDesignerBuider>.Factory.Create(modelDesigner.ToString());
                oXWorkSpace.WorkSpace.ShowWindowContent(window);
            }
        }

        /// <summary>
        /// The shift, ctrl and alt flags play no part in the choice; only the key and the
        /// provider's previous key count.
        /// </summary>
        public void Notify(Keys key, bool shift, bool ctrl, bool alt)
        {

            // Only the second key of a D-then-key sequence acts; pressing L alone does nothing.
            if (oXShortCutProvider.Provider.PreviousKey == Keys.D)
            {
                switch (key)
                {

                    case Keys.L:
                        {
                            ShowDesigner(ModelDesignaersEnum.LanguageDesigner);
                            break;
                        }
                    case Keys.O:
                        {
                            ShowDesigner(ModelDesignaersEnum.OrganizationDesigner);
                            break;
                        }
                    case Keys.N:
                        {
                            ShowDesigner(ModelDesignaersEnum.NavigationModel);
                            break;
                        }
                    case Keys.P:
                        {
                            ShowDesigner(ModelDesignaersEnum.LayoutDesigner);
                            break;
                        }
                    case Keys.T:
                        {
                            // T runs a command directly and does not look for an open window
                            // first.
                            tellaRio.Factory.ExecudeCommand("IDE\\Layout\\NewFromTemplate\\", null);
                            break;
                        }
                    case Keys.S:
                        {
                           ShowDesigner(ModelDesignaersEnum.SecurityDesigner);
                           break;
                        }
                }
            }
        }
    }
}
