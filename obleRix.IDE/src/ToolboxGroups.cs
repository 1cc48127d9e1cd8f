/*
 * String constants naming the toolbox groups. Some constant names differ from their values, and
 * some values carry a "STR_" prefix while others do not, so refer to a group through its constant
 * rather than retyping the literal.
 */
namespace PortalBuilder.IDE
{
    public class ToolboxGroups
    {
        public const string STATIC_CONTROLS_GROUP    = "STATIC_GROUP";
        public const string ACTION_CONTROLS_GROUP    = "ACTION_GROUP";
        public const string EDIT_CONTROLS_GROUP      = "EDIT_GROUP";
        public const string UPLOAD_CONTROLS_GROUP    = "UPLOAD_GROUP";
        public const string DATA_CONTROLS_GROUP      = "DATA_GROUP";
        public const string VIEW_CONTROLS_GROUP      = "STR_VIEW_GROUP";
        public const string LAYOUT_FRAMES_GROUP      = "STR_PAGE_LAYOUT";
        public const string VALIDATORS_CONTROLS_GROUP = "STR_VALIDATORS_CONTROLS_GROUP";


    }
}
