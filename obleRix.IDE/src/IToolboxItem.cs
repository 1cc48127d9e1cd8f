/*
 * Toolbox entry contract: Title, Icon, Group, ToolTip and IsEnabled, a Type with an IsTypeOf
 * check, and CreateInstance returning an object.
 */
using System;
using System.Drawing;

namespace PortalBuilder.IDE
{
    public interface IToolboxItem
    {
        string Title { get; set; }
        Bitmap Icon { get; set; }

        String Group { get; set; }

        string ToolTip { get; }

        Type Type { get; }

        bool IsEnabled { get; set; }

        Object CreateInstance();
        bool IsTypeOf(Type type);
    }
}
