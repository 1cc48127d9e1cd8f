/*
 * Adds the portal's HTML control types to an IDE toolbox pad, and the assembly-level attribute
 * below marks this assembly with an instance of HTMLToolboxAssembly. AddToolboxItems first lets
 * the base class add its own entries. It then builds one ToolboxItem per model type from a fixed
 * list, setting a group key, a localized title and tooltip, and usually an icon read from this
 * assembly's embedded resources. Each item is handed to the pad as soon as it is filled in.
 * VSNodeGroup is a tree node that keeps such a raw group key and shows its translated text.
 */
using System;
using System.Text;
using PortalBuilder.IDE;
using System.Drawing;
using System.Windows.Forms;

[assembly: oXToolboxControl.HTMLToolboxAssembly]

namespace oXToolboxControl
{
    using static PortalBuilder.IDE.cydeNex;
    /**
     * \brief 
     *          HTML files toolbox
     */
    [AttributeUsage(AttributeTargets.Assembly)]
    public class HTMLToolboxAssembly : ToolboxAssembly
    {
        /// <summary>
        /// Takes no arguments and does nothing beyond the base constructor, so an instance can also
        /// be created through the assembly-level attribute.
        /// </summary>
        public HTMLToolboxAssembly()
            : base()
        {
        }

        /// <summary>
        /// Adds every entry in the fixed order written below, each made by the same four-step
        /// pattern: construct from a model type, set Group, set Title and ToolTip, and usually set
        /// Icon. The method keeps no state, so calling it twice adds every entry twice unless the
        /// pad itself skips duplicates.
        /// </summary>
        public override void AddToolboxItems(IToolBoxPad toolbox)
        {

            // The base entries are added before any of this assembly's entries.
            base.AddToolboxItems(toolbox);

            // The Group string is stored as a raw key and is not passed through
            // Language.GetString, while Title and ToolTip are translated here from their STR_
            // keys. A key missing from the language table changes only the displayed text, not the
            // group the item belongs to.
            ToolboxItem item1 = new ToolboxItem(typeof(PortalBuilder.Model.CButton));
            item1.Group = "ACTION_GROUP";
            item1.Title = Language.GetString("STR_Button");
            item1.ToolTip = Language.GetString("STR_Button_ToolTip");
            // GetType() returns the runtime type, so a subclass declared in another assembly would
            // look for "Control_Button.bmp" in that assembly's resources rather than in this one.
            item1.Icon = IDEHelper.GetImageFromResources("Control_Button.bmp", GetType().Assembly);
            toolbox.Add(item1);

            // The type name CButtonConfrim is used exactly as the model declares it. This entry
            // shares ACTION_GROUP with the plain button and uses a PNG icon instead of a BMP.
            ToolboxItem item1_1 = new ToolboxItem(typeof(PortalBuilder.Model.CButtonConfrim));
            item1_1.Group = "ACTION_GROUP";
            item1_1.Title = Language.GetString("STR_ButtonConfirm");
            item1_1.ToolTip = Language.GetString("STR_ButtonConfirm_ToolTip");
            item1_1.Icon = IDEHelper.GetImageFromResources("ButtonBalloon.png", GetType().Assembly);
            toolbox.Add(item1_1);

            // The next six entries all go into EDIT_GROUP, covering text, option, check, combo and
            // list inputs.
            ToolboxItem item4 = new ToolboxItem(typeof(PortalBuilder.Model.CEditField));
            item4.Group = "EDIT_GROUP";
            item4.Title = Language.GetString("STR_TextBox");
            item4.ToolTip = Language.GetString("STR_TextBox_ToolTip");
            item4.Icon = IDEHelper.GetImageFromResources("Control_TextBox.bmp", GetType().Assembly);
            toolbox.Add(item4);

            ToolboxItem item5 = new ToolboxItem(typeof(PortalBuilder.Model.CEditText));
            item5.Group = "EDIT_GROUP";
            item5.Title = Language.GetString("STR_EditText");
            item5.ToolTip = Language.GetString("STR_EditText_ToolTip");
            // The EditText entry reuses the DomainUpDown bitmap as its picture.
            item5.Icon = IDEHelper.GetImageFromResources("Control_DomainUpDown.bmp", GetType().Assembly);
            toolbox.Add(item5);

            ToolboxItem item6 = new ToolboxItem(typeof(PortalBuilder.Model.COptionField));
            item6.Group = "EDIT_GROUP";
            item6.Title = Language.GetString("STR_OptionField");
            item6.ToolTip = Language.GetString("STR_OptionField_ToolTip");
            item6.Icon = IDEHelper.GetImageFromResources("Control_RadioButton.bmp", GetType().Assembly);
            toolbox.Add(item6);

            ToolboxItem item7 = new ToolboxItem(typeof(PortalBuilder.Model.CCheckBox));
            item7.Group = "EDIT_GROUP";
            item7.Title = Language.GetString("STR_CheckBox");
            item7.ToolTip = Language.GetString("STR_CheckBox_ToolTip");
            item7.Icon = IDEHelper.GetImageFromResources("Control_Checkbox.bmp", GetType().Assembly);
            toolbox.Add(item7);

            ToolboxItem item8 = new ToolboxItem(typeof(PortalBuilder.Model.CSelectedBox));
            item8.Group = "EDIT_GROUP";
            item8.Title = Language.GetString("STR_ComboBox");
            item8.ToolTip = Language.GetString("STR_ComboBox_ToolTip");
            item8.Icon = IDEHelper.GetImageFromResources("Control_ComboBox.bmp", GetType().Assembly);
            toolbox.Add(item8);

            ToolboxItem item9 = new ToolboxItem(typeof(PortalBuilder.Model.CSelectedList));
            item9.Group = "EDIT_GROUP";
            item9.Title = Language.GetString("STR_Listbox");
            item9.ToolTip = Language.GetString("STR_Listbox_ToolTip");
            item9.Icon = IDEHelper.GetImageFromResources("Control_ListBox.bmp", GetType().Assembly);
            toolbox.Add(item9);

            // The next four entries share STATIC_GROUP and cover display-only elements.
            ToolboxItem item10 = new ToolboxItem(typeof(PortalBuilder.Model.CLabel));
            item10.Group = "STATIC_GROUP";
            item10.Title = Language.GetString("STR_Label");
            item10.ToolTip = Language.GetString("STR_Label_ToolTip");
            item10.Icon = IDEHelper.GetImageFromResources("Control_Label.bmp", GetType().Assembly);
            toolbox.Add(item10);

            ToolboxItem item11 = new ToolboxItem(typeof(PortalBuilder.Model.CLine));
            item11.Group = "STATIC_GROUP";
            item11.Title = Language.GetString("STR_Line");
            item11.ToolTip = Language.GetString("STR_Line_ToolTip");
            item11.Icon = IDEHelper.GetImageFromResources("Line.png", GetType().Assembly);
            toolbox.Add(item11);

            ToolboxItem item12 = new ToolboxItem(typeof(PortalBuilder.Model.CImage));
            item12.Group = "STATIC_GROUP";
            item12.Title = Language.GetString("STR_Image");
            item12.ToolTip = Language.GetString("STR_Image_ToolTip");
            item12.Icon = IDEHelper.GetImageFromResources("VSProject_imagefile.bmp", GetType().Assembly);
            toolbox.Add(item12);

            ToolboxItem item13 = new ToolboxItem(typeof(PortalBuilder.Model.CLinkControl));
            item13.Group = "STATIC_GROUP";
            item13.Title = Language.GetString("STR_LinkControl");
            item13.ToolTip = Language.GetString("STR_LinkControl_ToolTip");
            item13.Icon = IDEHelper.GetImageFromResources("Link.png", GetType().Assembly);
            toolbox.Add(item13);

            // The image and file upload controls form their own UPLOAD_GROUP.
            ToolboxItem item14 = new ToolboxItem(typeof(PortalBuilder.Model.CImageUpload));
            item14.Group = "UPLOAD_GROUP";
            item14.Title = Language.GetString("STR_ImageUpload");
            item14.ToolTip = Language.GetString("STR_ImageUpload_ToolTip");
            item14.Icon = IDEHelper.GetImageFromResources("Webcontrol_Imageupload.bmp", GetType().Assembly);
            toolbox.Add(item14);

            ToolboxItem item15 = new ToolboxItem(typeof(PortalBuilder.Model.CFileUpload));
            item15.Group = "UPLOAD_GROUP";
            item15.Title = Language.GetString("STR_FileUpload");
            item15.ToolTip = Language.GetString("STR_FileUpload_ToolTip");
            item15.Icon = IDEHelper.GetImageFromResources("Webcontrol_Fileupload.bmp", GetType().Assembly);
            toolbox.Add(item15);

            // DATA_GROUP collects the grid view, its filter, the grid with row actions and the
            // dynamic filter.
            ToolboxItem item16 = new ToolboxItem(typeof(PortalBuilder.Model.PortalGridView));
            item16.Group = "DATA_GROUP";
            item16.Title = Language.GetString("STR_GridView");
            item16.ToolTip = Language.GetString("STR_GridView_ToolTip");
            item16.Icon = IDEHelper.GetImageFromResources("Control_DataGridView.bmp", GetType().Assembly);
            toolbox.Add(item16);

            ToolboxItem item17 = new ToolboxItem(typeof(PortalBuilder.Model.DGFilter));
            item17.Group = "DATA_GROUP";
            item17.Title = Language.GetString("STR_DGFILTER");
            item17.ToolTip = Language.GetString("STR_DGFILTER_ToolTip");
            item17.Icon = IDEHelper.GetImageFromResources("Filter.png", GetType().Assembly);
            toolbox.Add(item17);

            // Unlike the entries before it, this one and the DynamicFilter entry get no Icon
            // assignment, so they keep whatever icon ToolboxItem has by default.
            ToolboxItem itemP = new ToolboxItem(typeof(PortalBuilder.Model.PortalGridViewRowActions));
            itemP.Group = "DATA_GROUP";
            itemP.Title = Language.GetString("STR_GridView_WithRowAction");
            itemP.ToolTip = Language.GetString("STR_GridView_WithRowAction_ToolTip");
            toolbox.Add(itemP);


            ToolboxItem itemPP = new ToolboxItem(typeof(PortalBuilder.Model.DynamicFilter));
            itemPP.Group = "DATA_GROUP";
            itemPP.Title = Language.GetString("STR_DynamicFilter");
            itemPP.ToolTip = Language.GetString("STR_DynamicFilter_ToolTip");
            toolbox.Add(itemPP);

            // The view and validator group keys use an STR_ prefix, unlike the plain keys above.
            // Because groups are matched by the exact string, the prefix has to stay as written.
            ToolboxItem item18 = new ToolboxItem(typeof(PortalBuilder.Model.CViewField));
            item18.Group = "STR_VIEW_GROUP";
            item18.Title = Language.GetString("STR_VIEW_FIELD");
            item18.ToolTip = Language.GetString("STR_VIEW_FIELD_TOOLTIP");
            item18.Icon = IDEHelper.GetImageFromResources("ViewField.PNG", GetType().Assembly);
            toolbox.Add(item18);

            ToolboxItem item19 = new ToolboxItem(typeof(PortalBuilder.Model.CViewText));
            item19.Group = "STR_VIEW_GROUP";
            item19.Title = Language.GetString("STR_VIEW_TEXT");
            item19.ToolTip = Language.GetString("STR_VIEW_TEXT_TOOLTIP");
            // The view-text entry shares ViewField.PNG with the view-field entry, so the two can
            // be told apart only by their titles.
            item19.Icon = IDEHelper.GetImageFromResources("ViewField.PNG", GetType().Assembly);
            toolbox.Add(item19);

            ToolboxItem item20 = new ToolboxItem(typeof(PortalBuilder.Model.CViewCheckBox));
            item20.Group = "STR_VIEW_GROUP";
            item20.Title = Language.GetString("STR_VIEW_CHECKBOX");
            item20.ToolTip = Language.GetString("STR_VIEW_CHECKBOX_TOOLTIP");
            // The checkbox bitmap is loaded again here, so the read-only checkbox looks the same
            // in the toolbox as the editable one.
            item20.Icon = IDEHelper.GetImageFromResources("Control_Checkbox.bmp", GetType().Assembly);
            toolbox.Add(item20);

            ToolboxItem item21 = new ToolboxItem(typeof(PortalBuilder.Model.CViewFile));
            item21.Group = "STR_VIEW_GROUP";
            item21.Title = Language.GetString("STR_VIEW_FILE");
            item21.ToolTip = Language.GetString("STR_VIEW_FILE_TOOLTIP");
            item21.Icon = IDEHelper.GetImageFromResources("FilePregled.png", GetType().Assembly);
            toolbox.Add(item21);

            ToolboxItem item22 = new ToolboxItem(typeof(PortalBuilder.Model.CViewImage));
            item22.Group = "STR_VIEW_GROUP";
            item22.Title = Language.GetString("STR_VIEW_IMAGE");
            item22.ToolTip = Language.GetString("STR_VIEW_IMAGE_TOOLTIP");
            item22.Icon = IDEHelper.GetImageFromResources("PicturePregled.png", GetType().Assembly);
            toolbox.Add(item22);

            // The type name CMandatoryFileldValidator is kept exactly as the model spells it.
            ToolboxItem item23 = new ToolboxItem(typeof(PortalBuilder.Model.CMandatoryFileldValidator));
            item23.Group = "STR_VALIDATORS_CONTROLS_GROUP";
            item23.Title = Language.GetString("STR_MANDATORY_FIELD");
            item23.ToolTip = Language.GetString("STR_MANDATORY_FIELD_TOOLTIP");
            item23.Icon = IDEHelper.GetImageFromResources("Mandatory.png", GetType().Assembly);
            toolbox.Add(item23);

            // This is the last entry, so the two validators close out the list of items added to
            // the pad.
            ToolboxItem item24 = new ToolboxItem(typeof(PortalBuilder.Model.CCompareValidator));
            item24.Group = "STR_VALIDATORS_CONTROLS_GROUP";
            item24.Title = Language.GetString("STR_COMPARER_VALIDATOR");
            item24.ToolTip = Language.GetString("STR_COMPARER_VALIDATOR_TOOLTIP");
            item24.Icon = IDEHelper.GetImageFromResources("CompareValidator.png", GetType().Assembly);
            toolbox.Add(item24);

        }

    }

    /// <summary>
    /// A tree node that stands for one toolbox group and keeps both the raw key and its translated
    /// display text.
    /// </summary>
    public class VSNodeGroup : ToolBox.VSTreeNode
    {
        /// <summary>
        /// Starts as an empty string, so Group returns a non-null value unless the constructor is
        /// given null.
        /// </summary>
        private string m_Group = "";

        public VSNodeGroup(string group) {
            m_Group = group;
            // The text is looked up once, at construction. A later language change does not update
            // nodes that already exist, and the node would have to be recreated.
            Text = PortalBuilder.IDE.cydeNex.Language.GetString(m_Group);
        }

        /// <summary>
        /// Read-only, and it returns the untranslated key rather than Text. Comparing it against
        /// ToolboxItem.Group strings such as "EDIT_GROUP" works no matter which language is active.
        /// </summary>
        public string Group {
            get {
                return m_Group;
            }
        }
    }
}
