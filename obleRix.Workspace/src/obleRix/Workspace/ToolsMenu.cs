/*
 * Declares the Tools and Help main-menu entries and a ShowConfig entry beneath Tools. Each
 * constructor writes the same path and index as its oXMenuItem attribute into the fields, plus a
 * localized caption. Tools and Help are containers whose Run returns null without acting;
 * ShowConfig's Run asks the workspace to show its configuration.
 */
using PortalBuilder.Base;
using PortalBuilder.IDE;

namespace obleRix.Workspace
{
    using static PortalBuilder.IDE.cydeNex;
    using static PortalBuilder.IDE.oXWorkSpace;
#region ToolsMenu Zuordnung

    [oXMenuItem("PortalBuider\\MainMenu\\Tools\\", 9)]
    /// <summary>
    /// Tabulator Wechsler
    /// </summary>
    public class ToolsMenu : AbstractMenuCommand
    {
        public ToolsMenu()
        {
            // These values repeat the attribute's path and order 9.
            m_Path = "PortalBuider\\MainMenu\\Tools\\";
            m_Index = 9;
            m_Text =  Language.GetString("STR_TOOLS_MENU");
        }
        #region ---- IMenuCommand Member ----

        /// <summary>
        /// Führt die Funktion aus.
        /// </summary>
        /// <returns></returns>
        public override object Run()
        {
            return null;
        }

        #endregion
    }
    

    [oXMenuItem("PortalBuider\\MainMenu\\Tools\\ShowConfig\\",0)]
    public class ToolsMenuConfig
        : AbstractMenuCommand
    {
        public ToolsMenuConfig()
        {
            m_Path = "PortalBuider\\MainMenu\\Tools\\ShowConfig\\";
            m_Index = 0;
            m_Text =  Language.GetString("STR_SHOW_CONFIG_MENU"); 
        }
        public override object Run()
        {
            // The workspace singleton handles the configuration display; this command returns null
            // as its result.
            oXWorkSpace.WorkSpace.ShowConfig();
            return null;
        }
    }

   
    #endregion

    [oXMenuItem("PortalBuider\\MainMenu\\Help\\", 100)]
    /// <summary>
    /// Help menu
    /// </summary>
    public class HelpMenu : AbstractMenuCommand
    {
        public HelpMenu()
        {
            m_Path = "PortalBuider\\MainMenu\\Help\\";
            m_Index = 100;
            m_Text =  Language.GetString("STR_HELP");
        }

        #region ---- IMenuCommand Member ----

        /// <summary>
        /// Führt die Funktion aus.
        /// </summary>
        /// <returns></returns>
        public override object Run()
        {
            return null;
        }

        #endregion
    }
}
