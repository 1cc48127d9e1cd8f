/*
 * Gathers in one place the type names that tag each kind of model in this layer, plus one
 * configuration key. The fields are public static and not readonly, so any code can reassign them
 * at run time, and every later reader sees the new value.
 */
namespace PortalBuilder.Model
{
    public class CStrings
    {
        public static string STR_MODEL_PORTAL = "PortalModel";
        public static string STR_MODEL_ORGANIZATION = "OrganizationModel";
        public static string STR_MODEL_ORGANIZATION_UNIT = "OrganizationUnitModel";
        public static string STR_MODEL_ROLE = "RoleModel";
        public static string STR_MODEL_PERMISSION = "PermissionModel";
        public static string STR_MODEL_REQUEST_PERMISSION = "RequestPermissionModel";
        public static string STR_MODEL_USERACCOUNT = "UserAccountModel";
        public static string STR_MODEL_PERSON = "PersonModel";
        public static string STR_MODEL_PORTAL_LAYOUT = "PortalLayoutModel";
        public static string STR_MODEL_DATAVIEW_GROUP = "DataViewGroupModel";
        public static string STR_MODEL_DGCOLUMN = "DGColumnModel";
        public static string STR_MODEL_DGROW = "DGRowModel";
        public static string STR_MODEL_DGROW_ITEM = "DGRowItemModel";
        public static string STR_MODEL_PORTAL_DATA = "PortalDataModel";
        public static string STR_MODEL_DATA_GROUP = "DataGroupModel";
        public static string STR_MODEL_PORTAL_PAGE = "PortalPageModel";
        public static string STR_MODEL_PORTAL_CONTROL = "PortalControlModel";
        public static string STR_MODEL_PROCESS_NODE = "ProcessNodeModel";
        public static string STR_MODEL_NODE_TRANSITION = "NodeTransitionModel";
        public static string STR_MODEL_ACTION = "ActionModel";
        public static string STR_MODEL_PORTAL_PROCESS = "PortalProcessModel";

        /// <summary>
        /// Names a configuration setting rather than a model type, which is why it sits apart from
        /// the model names above.
        /// </summary>
        public static string STR_CONFIG_WORKING_FOLDER = "WorkingFolder";
      
    }
}
