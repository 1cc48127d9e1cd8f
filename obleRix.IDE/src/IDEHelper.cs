/*
 * Loads a Bitmap from an assembly's embedded resources by searching the manifest resource names.
 * It returns null when nothing matches or when any step throws, because every exception is
 * swallowed.
 */
using System;
using System.IO;

namespace PortalBuilder.IDE
{
   public sealed class IDEHelper
    {
       public static System.Drawing.Bitmap GetImageFromResources(string imagePath, System.Reflection.Assembly asm)
       {
           System.Drawing.Bitmap image = null;
           try
           {
               string[] resoureNames = asm.GetManifestResourceNames();
               for (int i = 0; i < resoureNames.Length; i++)
               {
                   string iconName = resoureNames[i];
                   // Matches by suffix, so "Save.png" finds a resource named "X.Icons.Save.png".
                   // Names are checked in manifest order, and the first one with a stream wins.
                   if (iconName.EndsWith(imagePath))
                   {
                       Stream stream = asm.GetManifestResourceStream(iconName);
                       if (stream != null)
                       {
                           image = new System.Drawing.Bitmap(stream);
                           break;
                       }
                   }
               }

           }
           catch
           {
           }

           return image;
       }
    }
}
