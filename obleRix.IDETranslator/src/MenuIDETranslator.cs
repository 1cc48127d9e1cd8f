/*
 * A Tools menu command that opens the language designer. If a ucLanguageDesigner is already among
 * the workspace windows, that window is brought to the front. Otherwise the user picks a language
 * folder, which becomes the LanguagePath config of the language services before a new designer is
 * created, shown and selected. License errors are shown as a short message with the application
 * name, and any other exception is shown with its full text.
 */
using System;
using System.IO;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.Base.License;
using PortalBuilder.IDE;

namespace obleRix.IDETranslator
{
    using static PortalBuilder.IDE.oXWorkSpace;
    [oXMenuItem(@"PortalBuider\MainMenu\Tools\IDETranslator\", 999)]
    public class MenuIDETranslator : AbstractMenuCommand
    {
        public MenuIDETranslator()
        {
            this.Path = @"PortalBuider\MainMenu\Tools\IDETranslator\";
            this.Index = 999;
            this.Text = "IDETranslator";
            this.BeginSeparator = true;
        }

        ~MenuIDETranslator()
        {
        }

        public override void OnParentPopup()
        {
            base.OnParentPopup();
        }

        public override object Run()
        {
            try
            {
                IWindowContent thisContent = null;
                // Only one designer is kept; the first open one found is reused instead of
                // creating another.
                foreach (IWindowContent oContent in PortalBuilder.IDE.oXWorkSpace.WorkSpace.WindowContents)
                {
                    if (oContent is ucLanguageDesigner)
                    {
                        thisContent = oContent;
                        break;
                    }
                }
                if (thisContent != null)
                {
                    thisContent.WorkspaceWindow.SelectWindow();
                }
                else
                {
                    using (FolderBrowserDialog oSelectFolder = new FolderBrowserDialog())
                    {
                    // The default folder is Language\<executable name>\ under the application base
                    // directory, e.g. Language\MyApp\ for MyApp.exe. It is preselected only if it
                    // exists.
                    string strPath = AppDomain.CurrentDomain.BaseDirectory + "Language\\" + System.IO.Path.GetFileNameWithoutExtension(AppDomain.CurrentDomain.FriendlyName) + "\\";
                    if (System.IO.Directory.Exists(strPath))
                    {
                        oSelectFolder.SelectedPath = strPath;
                    }
                    oSelectFolder.ShowNewFolderButton = false;
                    if (oSelectFolder.ShowDialog() == DialogResult.OK)
                    {
                        strPath = oSelectFolder.SelectedPath;
                        ConfigCollection oConfig = new ConfigCollection();
                        oConfig.Add("LanguagePath", strPath);

                        // This replaces the services config with one that holds only the chosen
                        // path, and it must happen before the designer is constructed.
                        oXLanguageServices.Config = oConfig;
                        thisContent = new ucLanguageDesigner();

                        PortalBuilder.IDE.oXWorkSpace.WorkSpace.ShowWindowContent(thisContent);
                        thisContent.WorkspaceWindow.SelectWindow();
                        // A freshly opened designer starts out as unmodified.
                        thisContent.IsDirty = false;
                        
                    }
                    }
                }
                
            }
            catch (LicenseException oEx)
            {
                MessageBox.Show(oEx.Message, AppDomain.CurrentDomain.FriendlyName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
            }
            catch (Exception oEx)
            {
                MessageBox.Show(oEx.ToString());
            }

            // The result is null in every case: reused, opened, cancelled or failed.
            return null;
        }
    }
}
