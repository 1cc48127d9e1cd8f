/*
 * The menu frame's style objects open in the property grid as expandable rows of their fields.
 */
using System.ComponentModel;

namespace PortalBuilder.LayoutDesigner
{
    public class MenuItemStyleTypeConverter : ExpandableObjectConverter
    {
    }

    public class SubMenuItemStyleTypeConverter : ExpandableObjectConverter
    {
    }

    public class MenuItemStyleHoverTypeConverter : ExpandableObjectConverter
    {
    }

    public class SubMenuItemHoverStyleTypeConverter : ExpandableObjectConverter
    {
    }
}
