/*
 * Static colour fields for the IDE's window skin, built from RGB values. Several share one value:
 * the three window and main-window backgrounds, the inactive-tab and property-grid backgrounds,
 * and the foreground colours. The fields are static but not readonly, so assigning one changes it
 * for every later reader. The private constructor prevents instances.
 */
using System.Drawing;

namespace PortalBuilder.IDE
{
   public class UIUtility
    {
       public static Color SharpDevelop2Skin_Window_Back     = Color.FromArgb(242, 241, 228);
       public static Color SharpDevelop2Skin_Window_Fore     = Color.FromArgb(64, 64, 64);

       public static Color SharpDevelop2Skin_Window_MBack = Color.FromArgb(242, 241, 228);
       public static Color SharpDevelop2Skin_Window_MFore = Color.FromArgb(64, 64, 64);

       public static Color SharpDevelop2Skin_Window_InActiveTabBack = Color.FromArgb(236, 231, 213);
       public static Color SharpDevelop2Skin_Window_InActiveTabFore = Color.FromArgb(64, 64, 64);

       public static Color SharpDevelop2Skin_MAIN_WIN_BACK = Color.FromArgb(242, 241, 228);

       public static Color SharpDevelop2Skin_PropertGrid_BACK = Color.FromArgb(236, 231, 213);

       public static Color SharpDevelop2Skin_Window_Border   = Color.FromArgb(194, 189, 167);
       public static Color SharpDevelop2Skin_Window_Shadow_1 = Color.FromArgb(221, 218, 200);
       public static Color SharpDevelop2Skin_Window_Shadow_2 = Color.FromArgb(231, 228, 210);

       private UIUtility()
        {
        }
    }
}
