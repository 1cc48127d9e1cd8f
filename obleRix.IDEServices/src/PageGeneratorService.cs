/*
 * Builds designer page models for a portal: insert and select forms, a grid-based preview page,
 * and blank pages, all tied to a data group. Each public Generate method shows a column-selection
 * dialog and hands the chosen columns to a private Create method. That method shows a field editor
 * dialog (except for view groups), asks for a page name through GetPageName, and lays out controls
 * at fixed pixel positions using colours and fonts from TemplateStyleTable. The Generate method
 * then registers the finished page with the portal manager and opens it in a designer window.
 * Cancelling any dialog returns null, and no page is registered. The string ids collected during
 * layout go to AddStrings, which pushes them into every language.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.Base.Factory;
using PortalBuilder.IDE;
using PortalBuilder.Model;
using PortalBuilder.PortalServices;
using oXFactory = PortalBuilder.Base.Factory.oXFactory<PortalBuilder.IDE.IDialogContent, PortalBuilder.IDE.IDEDialogBuilder>;
using System.Collections.Generic;
using System.Collections;
using System.Web.UI.WebControls;


namespace PortalBuilder.IDEServices
{
    /// <summary>
    /// Implements the page-generation service on top of AbstractService. It declares no fields, so
    /// every call works only through the shared static accessors for the workspace, portal manager,
    /// factories and portal services.
    /// </summary>
    public class PageGeneratorService : AbstractService, IPageGeneratorService
    {
        #region IPageGeneratorService Members

        /// <summary>
        /// Shows the column-selection dialog first. Only an OK result leads on to CreateInsertPage,
        /// which may still return null if the user cancels one of its own dialogs. On success the
        /// page is registered, a designer matching page.Type is created and shown, and the page
        /// becomes that designer's model. A cancelled first dialog leaves page null, so null is
        /// returned.
        /// </summary>
        public IPortalInsertPage GenerateInsertPage(IDataGroup dataGroup)
        {
            IPortalInsertPage page = null;
            // The dialog is created through the oXFactory alias by the interface's simple type
            // name. The as-cast yields null if the created object does not implement
            // ISelectDGColumnsDialog.
            ISelectDGColumnsDialog dialog = oXFactory.Factory.Create(typeof(ISelectDGColumnsDialog).Name) as ISelectDGColumnsDialog;
            // The data group is assigned before the dialog is wrapped and shown, so the dialog
            // already has it when it opens.
            dialog.DataGroup = dataGroup;
            IWorkspaceDialog wdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
            DialogResult result = wdialog.ShowWorkspaceDialog();
            if (result == DialogResult.OK)
            {
                page = CreateInsertPage(dataGroup, dialog.SelectedColumns);
                if (page == null)
                {
                    // The selection dialog is disposed on this early-return path as well, because
                    // the shared Dispose call further down is skipped here.
                    dialog.Dispose();
                    return null;
                }
                // The page is added to the portal manager before its designer window is opened.
                oXPortalManager.Manager.AddPage(page);
                IModelDesigner pDesigner = oXModelDesignerFactory.Factory.Create(page.Type) as IModelDesigner;
                IWorkspaceWindow pWindow = oXWorkSpace.WorkSpace.ShowWindowContent(pDesigner);
                pWindow.SelectWindow();
                // The model is assigned only after the window is shown and selected, so the
                // designer receives the page once it is on screen.
                pDesigner.Model = page;
            }

            // Disposal happens whether the dialog ended with OK or was cancelled.
            dialog.Dispose();
            dialog = null;

            return page;
        }

        /// <summary>
        /// Runs the field editor dialog on the chosen columns, then the page-name dialog, and then
        /// builds the insert form. The form has a title label at the top and one row per field: a
        /// label at x=10, an editor at x=165, and a mandatory validator when required, with rows
        /// starting at y=35. A save button sits below the last row. Returns null if either dialog
        /// is cancelled, before anything is registered or any string is added.
        /// </summary>
        private IPortalInsertPage CreateInsertPage(IDataGroup dg, List<IDGColumn> listColumns)
        {
            // Maps each string id to its default text, which is the id with its 4-character "STR_"
            // prefix removed. For example, "STR_Save" maps to "Save".
            Dictionary<string, string> langStrings = new Dictionary<string, string>();

            // The FieldItems this dialog returns drive the layout loop below. Each item carries a
            // column, a control type and a mandatory flag.
            ucEditFiledEditroDialog dialog = new ucEditFiledEditroDialog(listColumns);

            IWorkspaceDialog wdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);

            if (wdialog.ShowWorkspaceDialog() != DialogResult.OK)
                return null;

            IGUIDService service = oXPortalServices.Services.GetService(typeof(IGUIDService)) as IGUIDService;
            CPortal portal = oXPortalManager.Manager.Portal;

            // Layout constants: labels are 150 wide at x=10, editors start at x=165 (10 + 150 +
            // 5), editors are at least 200 wide, and the first row sits at y=35 below the title
            // label.
            int positionX = 10;
            int positionY = 35;
            int columnWidth = 150;
            int positionX_Edit = 165;
            int mandatoryW = 200;

            // The label back colour is reused for the title, every field label and every editor,
            // while the page itself gets PageBackColor.
            System.Drawing.Color pageColor = TemplateStyleTable.Style.LabelBackColor;
            Font titleFont = TemplateStyleTable.Style.LabelTitleFont;
            Color titleForeColor = TemplateStyleTable.Style.LabelTitleForeColor;
            Font labelFont = TemplateStyleTable.Style.LabelFont;
            Color labelForeColor = TemplateStyleTable.Style.LabelForeColor;

            PortalInsertPage insertPage = new PortalInsertPage();
            // The GUID is taken before the name prompt. If the prompt is cancelled, the page and
            // its GUID are simply dropped.
            insertPage.UMID = service.GetGUID();
            string PageName = string.Empty;
            if(! GetPageName(out PageName))
                return null;

            insertPage.ModelName = PageName;
            insertPage.PageName = insertPage.ModelName;
            insertPage.DataGroup = dg.Name;
            insertPage.BackColor = TemplateStyleTable.Style.PageBackColor;

            CLabel titleLabel = new CLabel();
            // The title's id is built from the page name. A page named "Customers" gets
            // "STR_Customers_Description", whose default text is "Customers_Description".
            titleLabel.STR_ID = "STR_" + insertPage.PageName + "_Description";
            titleLabel.X = 10;
            titleLabel.BackColor = pageColor;
            titleLabel.Width = Unit.Pixel(500);
            titleLabel.UMID = service.GetGUID();
            // Appends the number of controls already on the page to the control's existing
            // ModelName. This suffix equals the index the control takes when it is added, so the
            // title, which is added first, gets 0.
            titleLabel.ModelName += insertPage.PortalControls.Count.ToString();
            titleLabel.ForeColor = titleForeColor;
            titleLabel.TextFont = titleFont;
            insertPage.PortalControls.Add(titleLabel);
            // The ContainsKey guard is needed because Dictionary.Add throws on duplicate keys. Two
            // fields sharing a column name, or a column named "Save" clashing with the button's
            // "STR_Save", would otherwise fail.
            if (!langStrings.ContainsKey(titleLabel.STR_ID))
                langStrings.Add(titleLabel.STR_ID, titleLabel.STR_ID.Substring(4, titleLabel.STR_ID.Length - 4));

            // Fields are laid out top to bottom in the order the field editor returns them.
            foreach (FieldItem fi in dialog.FieldItems)
            {
                IDGColumn column = fi.DGColumn;
                CLabel label = new CLabel();
                label.X = positionX;
                label.Y = positionY;
                label.Width = columnWidth;
                label.Text = column.Name;
                label.STR_ID = "STR_" + column.Name;
                label.BackColor = pageColor;
                label.ForeColor = labelForeColor;
                label.TextFont = labelFont;
                if (!langStrings.ContainsKey(label.STR_ID))
                    langStrings.Add(label.STR_ID, label.STR_ID.Substring(4, label.STR_ID.Length - 4));

                IDataBindControl dbc = null;
                // The control type chosen for the field in the editor dialog is created by the
                // model factory and used as an IDataBindControl. The as-cast gives null for any
                // type that does not implement it.
                dbc = oXModelFactory.Factory.Create(fi.ControlType) as IDataBindControl;
                
                dbc.BackColor = pageColor;
                dbc.DataColumn = column.Name;
                dbc.DataGroup = dg.Name;
                dbc.X = positionX_Edit;
                dbc.Y = positionY;
                // Widens the editor to at least 200 pixels. A default width of 120 becomes 200,
                // while a width of 250 is kept.
                dbc.Width = mandatoryW > dbc.Width.Value ? Unit.Pixel(mandatoryW): dbc.Width;
                // Only the editor's height moves the row down, plus a 5-pixel gap. With a 22-pixel
                // editor the second row starts at 35 + 22 + 5 = 62.
                positionY += (int)dbc.Height.Value; // only add height when it pair with Label
                positionY += 5; //Add additional space

                label.UMID = service.GetGUID();
                // Suffixes are taken just before each add. With only the title on the page, the
                // first field's label gets 1, its editor 2, and its validator 3 if the field is
                // mandatory.
                label.ModelName += insertPage.PortalControls.Count.ToString();
                insertPage.PortalControls.Add(label);

                dbc.UMID = service.GetGUID();
                dbc.ModelName += insertPage.PortalControls.Count.ToString();
                dbc.TextFont = labelFont;

                insertPage.PortalControls.Add(dbc as IPortalControl);

                if (fi.IsMandatory)
                {
                    IMandatoryFileldValidator validator = oXModelFactory.Factory.CreateModel<IMandatoryFileldValidator>();
                    // This must run after the editor's ModelName received its suffix, so the
                    // validator refers to the editor's final name.
                    validator.ControlID = dbc.ModelName;
                    validator.UMID = service.GetGUID();
                    validator.ModelName += insertPage.PortalControls.Count.ToString();

                    // Places the validator 5 pixels right of the editor. An editor at x=165 and
                    // 200 wide puts it at x=370 on the same row.
                    validator.X = dbc.X + (int)dbc.Width.Value + 5;
                    validator.Y = dbc.Y;
                    insertPage.PortalControls.Add(validator);
                }

            }

            // The save button goes under the editor column, 5 pixels below the last row, and its
            // id "STR_Save" is shared with select pages.
            IButton button = oXModelFactory.Factory.CreateModel<IButton>();
            button.X = positionX_Edit;
            positionY += 5;//Add additional space
            button.Y = positionY;
            button.UMID = service.GetGUID();
            button.ModelName += insertPage.PortalControls.Count.ToString();
            button.STR_ID = "STR_Save";
            if (!langStrings.ContainsKey(button.STR_ID))
                langStrings.Add(button.STR_ID, button.STR_ID.Substring(4, button.STR_ID.Length - 4));
            insertPage.PortalControls.Add(button);
            // Adds the button's height so the page height covers the button.
            positionY += (int)button.Height.Value; 

            // Leaves a 50-pixel bottom margin below the button.
            insertPage.Height = positionY + 50;

            // This is only reached when every dialog was accepted, so a cancelled generation adds
            // no strings to the languages.
            AddStrings(langStrings);
            return insertPage;
        }

        /// <summary>
        /// Creates an insert page without column selection or layout. Only the page-name dialog is
        /// shown. The empty page is bound to the data group by name, registered, and opened in its
        /// designer. Returns null if the name prompt is cancelled.
        /// </summary>
        public IPortalInsertPage GenerateBlankInsertPage(IDataGroup dataGroup)
        {
            IPortalInsertPage insertPage = new PortalInsertPage();

            IGUIDService service = oXPortalServices.Services.GetService(typeof(IGUIDService)) as IGUIDService;
            insertPage.UMID = service.GetGUID();
            string PageName = string.Empty;
            if (!GetPageName(out PageName))
                return null;

            insertPage.ModelName = PageName;
            insertPage.PageName = insertPage.ModelName;
            insertPage.DataGroup = dataGroup.Name;
            insertPage.BackColor = TemplateStyleTable.Style.PageBackColor;
            oXPortalManager.Manager.AddPage(insertPage);

            IModelDesigner pDesigner = oXModelDesignerFactory.Factory.Create(insertPage.Type) as IModelDesigner;
            IWorkspaceWindow pWindow = oXWorkSpace.WorkSpace.ShowWindowContent(pDesigner);
            pWindow.SelectWindow();
            pDesigner.Model = insertPage;
            return insertPage;
        }

        /// <summary>
        /// Follows the same dialog, register and open sequence as GenerateInsertPage, but builds
        /// the page with CreatePreviewPage.
        /// </summary>
        public IPortalPreviewPage GeneratePreviewPage(IDataGroup dataGroup)
        {
            IPortalPreviewPage page = null;
            ISelectDGColumnsDialog dialog = oXFactory.Factory.Create(typeof(ISelectDGColumnsDialog).Name) as ISelectDGColumnsDialog;
            dialog.DataGroup = dataGroup;
            IWorkspaceDialog wdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
            DialogResult result = wdialog.ShowWorkspaceDialog();
            if (result == DialogResult.OK)
            {
                page = CreatePreviewPage(dataGroup, dialog.SelectedColumns);
                if (page == null)
                {
                    dialog.Dispose();
                    return null;
                }
                oXPortalManager.Manager.AddPage(page);
                IModelDesigner pDesigner = oXModelDesignerFactory.Factory.Create(page.Type) as IModelDesigner;
                IWorkspaceWindow pWindow = oXWorkSpace.WorkSpace.ShowWindowContent(pDesigner);
                pWindow.SelectWindow();
                pDesigner.Model = page;
            }

            dialog.Dispose();
            return page;
        }

        /// <summary>
        /// Builds a preview page that holds a title label and one PortalGridViewRowActions grid
        /// with a column per field chosen in the field editor. Widths follow from the column count:
        /// each column is 150, the grid adds 200, and the page adds 10 more. For example, 3 columns
        /// give a grid of 650 and a page of 660. Returns null if the field editor or the name
        /// prompt is cancelled.
        /// </summary>
        private IPortalPreviewPage CreatePreviewPage(IDataGroup dg, List<IDGColumn> listColumns)
        {
            Dictionary<string, string> langStrings = new Dictionary<string, string>();

            // This editor receives typeof(IPortalGridColumn) as a second argument. The control
            // type of each FieldItem it returns is later cast to CGridCollumn.
            ucEditFiledEditroDialog dialog = new ucEditFiledEditroDialog(listColumns, typeof(IPortalGridColumn));

            IWorkspaceDialog wdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);

            if (wdialog.ShowWorkspaceDialog() != DialogResult.OK)
                return null;

            IGUIDService service = oXPortalServices.Services.GetService(typeof(IGUIDService)) as IGUIDService;
            CPortal portal = oXPortalManager.Manager.Portal;

            int columnWidth = 150;
            int extrraWidth = 200;
            int totalWidth = 0;

            // Preview pages take TableBackColor for the page background, unlike the form pages,
            // which use PageBackColor.
            System.Drawing.Color colBackColor = TemplateStyleTable.Style.TableBackColor;
            totalWidth = 0;

            PortalPreviewPage previewPage = new PortalPreviewPage();
            previewPage.UMID = service.GetGUID();
            string PageName = string.Empty;
            if (!GetPageName(out PageName))
                return null;

            previewPage.ModelName = PageName;
            previewPage.PageName = previewPage.ModelName;
            previewPage.BackColor = colBackColor;
            previewPage.DataGroup = dg.Name;

            // Here the title uses LabelTitleBackColor rather than the plain label back colour the
            // form pages use.
            CLabel titleLabel = new CLabel();
            titleLabel.STR_ID = "STR_" + previewPage.PageName + "_Description";
            titleLabel.X = 10;
            titleLabel.Width = Unit.Pixel(500);
            titleLabel.BackColor = TemplateStyleTable.Style.LabelTitleBackColor;
            titleLabel.TextFont = TemplateStyleTable.Style.LabelTitleFont;
            titleLabel.ForeColor = TemplateStyleTable.Style.LabelTitleForeColor;

            titleLabel.UMID = service.GetGUID();
            titleLabel.ModelName += previewPage.PortalControls.Count.ToString();
            previewPage.PortalControls.Add(titleLabel);
            if (!langStrings.ContainsKey(titleLabel.STR_ID))
                langStrings.Add(titleLabel.STR_ID, titleLabel.STR_ID.Substring(4, titleLabel.STR_ID.Length - 4));


            PortalGridViewRowActions panel = new PortalGridViewRowActions();
            // The row-action page names are built from the data group name. A group "Orders" gives
            // "InsertOrders.aspx" and "SelectOrders.aspx".
            panel.InsertPage = "Insert" + dg.Name + ".aspx";
            panel.SelectPage = "Select" + dg.Name + ".aspx";
            panel.DataGroup = dg.Name;
            // The count suffix is appended later, when the grid is added. With only the title on
            // the page at that point, the grid ends up named "GridView1".
            panel.ModelName = "GridView";
            panel.UMID = service.GetGUID();
            panel.X = 0;
            panel.Y = 35;
            panel.GridLines = TemplateStyleTable.Style.TableGridLines;
            panel.BorderWidth = TemplateStyleTable.Style.TableBorderWidth;
            panel.BorderStyle = TemplateStyleTable.Style.TableBorderStyle;
            panel.HeaderStyle.CopyFrom(TemplateStyleTable.Style.TableHeaderStyle);
            panel.AlternatingRowStyle.CopyFrom(TemplateStyleTable.Style.TableAlternatingRowStyle);

            List<string> primarykeys = new List<string>();

            // The counter starting at 1 gives each grid column a distinct ModelName, such as
            // "Name1" and "Price2", even when columns repeat.
            int count = 1;
            foreach (FieldItem fi in dialog.FieldItems)
            {
                IDGColumn dgColumn = fi.DGColumn;
                // The as-cast yields null for a control type that is not a CGridCollumn.
                CGridCollumn column = oXModelFactory.Factory.Create(fi.ControlType) as CGridCollumn;

                column.DataColumn = dgColumn.Name;
                column.DataGroup = dg.Name;
                column.ModelName = dgColumn.Name + count.ToString();
                count++;
                column.StringID = "STR_" + dgColumn.Name;
                column.UMID = service.GetGUID();
                column.HeaderStyle.Width = columnWidth;
                // Header and item cells take the grid's own BackColor as it stands at this point
                // and a fixed height of 35.
                column.HeaderStyle.BackColor = panel.BackColor;
                column.HeaderStyle.Height = 35;
                column.ItemStyle.Width = columnWidth;
                column.ItemStyle.BackColor = panel.BackColor;
                column.ItemStyle.Height = 35;
                panel.GridColumns.Add(column);
                // Each selected field adds 150 pixels to the running width that sizes the grid and
                // the page.
                totalWidth += columnWidth;
                if (!langStrings.ContainsKey(column.StringID))
                    langStrings.Add(column.StringID, column.StringID.Substring(4, column.StringID.Length - 4));
            }

            // Key names come from every column of the data group, selected or not. Each element is
            // cast to DGColumn by the foreach.
            foreach (DGColumn column in dg.DGColumns)
            {
                if (column.IsPrimaryKey)
                {
                    primarykeys.Add(column.Name);
                }
            }
            panel.DataKeyNames = primarykeys.ToArray();

            panel.ModelName += previewPage.PortalControls.Count.ToString();
            previewPage.PortalControls.Add(panel);

            // The page is 10 pixels wider than the grid, which is the column total plus 200.
            previewPage.Width = totalWidth + extrraWidth + 10;
            panel.Width = totalWidth + extrraWidth;

            AddStrings(langStrings);
            return previewPage;
        }

        /// <summary>
        /// Matches columns by name and by the name of their owning data group rather than by
        /// reference, using a linear scan. This lets CreateViewPreviewPage keep only the selected
        /// columns.
        /// </summary>
        private bool ContainsColumn(List<IDGColumn> columns, IDGColumn column)
        {
            foreach (IDGColumn fi in columns)
            {
                if (fi.Name == column.Name && fi.DataGroup.Name == column.DataGroup.Name)
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Creates an empty preview page bound to the data group. Unlike the blank insert and
        /// select pages, it does not set BackColor. Returns null if the name prompt is cancelled.
        /// </summary>
        public IPortalPreviewPage GenerateBlankPreviewPage(IDataGroup dataGroup)
        {
            IPortalPreviewPage page = new PortalPreviewPage();

            IGUIDService service = oXPortalServices.Services.GetService(typeof(IGUIDService)) as IGUIDService;
            page.UMID = service.GetGUID();
            string PageName = string.Empty;
            if (!GetPageName(out PageName))
                return null;

            page.ModelName = PageName;
            page.PageName = page.ModelName;
            page.DataGroup = dataGroup.Name;
            oXPortalManager.Manager.AddPage(page);

            IModelDesigner pDesigner = oXModelDesignerFactory.Factory.Create(page.Type) as IModelDesigner;
            IWorkspaceWindow pWindow = oXWorkSpace.WorkSpace.ShowWindowContent(pDesigner);

            pWindow.SelectWindow();
            pDesigner.Model = page;
            return page;
        }

        /// <summary>
        /// Overload for data view groups. The direct cast to IDataGroup throws InvalidCastException
        /// if the view group does not implement IDataGroup. After selection, the page is built with
        /// CreateViewPreviewPage.
        /// </summary>
        public IPortalPreviewPage GeneratePreviewPage(IDataViewGroup dataViewGroup)
        {
            IPortalPreviewPage page = null;
            ISelectDGColumnsDialog dialog = oXFactory.Factory.Create(typeof(ISelectDGColumnsDialog).Name) as ISelectDGColumnsDialog;
            dialog.DataGroup = (IDataGroup)dataViewGroup;
            IWorkspaceDialog wdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
            DialogResult result = wdialog.ShowWorkspaceDialog();
            if (result == DialogResult.OK)
            {
                page = CreateViewPreviewPage(dataViewGroup, dialog.SelectedColumns);
                if (page == null)
                {
                    dialog.Dispose();
                    return null;
                }
                oXPortalManager.Manager.AddPage(page);
                IModelDesigner pDesigner = oXModelDesignerFactory.Factory.Create(page.Type) as IModelDesigner;
                IWorkspaceWindow pWindow = oXWorkSpace.WorkSpace.ShowWindowContent(pDesigner);
                pWindow.SelectWindow();
                pDesigner.Model = page;
            }

            dialog.Dispose();
            return page;
        }

        /// <summary>
        /// Builds a view-group preview grid without the field editor dialog. It walks the group's
        /// own columns in their stored order, keeps only those in listColumns, and picks a grid
        /// column type from each column's DataType. Only the page-name dialog can cancel it, and
        /// cancelling returns null.
        /// </summary>
        private IPortalPreviewPage CreateViewPreviewPage(IDataViewGroup dg, List<IDGColumn> listColumns)
        {
            Dictionary<string, string> langStrings = new Dictionary<string, string>();
            IGUIDService service = oXPortalServices.Services.GetService(typeof(IGUIDService)) as IGUIDService;
            CPortal portal = oXPortalManager.Manager.Portal;

            // The columnWidth value is overwritten by the switch for each column, so this initial
            // value is not used to size any column.
            int columnWidth = 150;
            int extrraWidth = 200;
            int totalWidth = 0;

            System.Drawing.Color colBackColor = TemplateStyleTable.Style.LabelBackColor;
            totalWidth = 0;

            PortalPreviewPage previewPage = new PortalPreviewPage();
            previewPage.UMID = service.GetGUID();
            string PageName = string.Empty;
            if (!GetPageName(out PageName))
                return null;

            previewPage.ModelName = PageName;
            previewPage.PageName = previewPage.ModelName;

            previewPage.BackColor = TemplateStyleTable.Style.PageBackColor;
            previewPage.DataGroup = dg.Name;


            CLabel titleLabel = new CLabel();
            titleLabel.STR_ID = "STR_" + previewPage.PageName + "_Description";
            titleLabel.X = 10;
            titleLabel.Width = Unit.Pixel(500);
            titleLabel.BackColor = TemplateStyleTable.Style.LabelTitleBackColor;
            titleLabel.ForeColor = TemplateStyleTable.Style.LabelTitleForeColor;
            titleLabel.TextFont = TemplateStyleTable.Style.LabelTitleFont;
            titleLabel.UMID = service.GetGUID();
            titleLabel.ModelName += previewPage.PortalControls.Count.ToString();
            previewPage.PortalControls.Add(titleLabel);
            if (!langStrings.ContainsKey(titleLabel.STR_ID))
                langStrings.Add(titleLabel.STR_ID, titleLabel.STR_ID.Substring(4, titleLabel.STR_ID.Length - 4));


            PortalGridViewRowActions panel = new PortalGridViewRowActions();
            panel.InsertPage = "Insert" + dg.Name + ".aspx";
            panel.SelectPage = "Select" + dg.Name + ".aspx";
            panel.DataGroup = dg.Name;
            panel.ModelName = "GridView";
            panel.UMID = service.GetGUID();
            panel.X = 0;
            panel.Y = 35;
            panel.GridLines = TemplateStyleTable.Style.TableGridLines;
            panel.BorderWidth = TemplateStyleTable.Style.TableBorderWidth;
            panel.BorderStyle = TemplateStyleTable.Style.TableBorderStyle;
            panel.HeaderStyle.CopyFrom(TemplateStyleTable.Style.TableHeaderStyle);
            panel.AlternatingRowStyle.CopyFrom(TemplateStyleTable.Style.TableAlternatingRowStyle);
            

            List<string> primarykeys = new List<string>();
            foreach (DGColumn fi in dg.DGColumns)
            {
                // Skips columns that the selection dialog did not return.
                if (!ContainsColumn(listColumns, fi))
                    continue;

                CGridCollumn column = null;

                // Unlike CreatePreviewPage, key names here come only from the selected columns.
                if (fi.IsPrimaryKey)
                {
                    primarykeys.Add(fi.Name);
                }

                // Boolean, image and file columns are 50 wide, and every other type, including
                // unknown ones, is a 150-wide string column. For example, Boolean, String and
                // ImageType columns total 250, giving a grid of 450 and a page of 460.
                switch (fi.DataType)
                {
                    case "Boolean":
                        column = new PBBooleanGridColumn();
                        columnWidth = 50;
                        break;
                    case "DateTime":
                    case "Float":
                    case "Int32":
                    case "String":
                        column = new PBStringGridColumn();
                        columnWidth = 150;
                        break;
                    case "ImageType":
                        column = new PBImageGridColumn();
                        columnWidth = 50;
                        break;
                    case "FileType":
                        column = new PBFileGridColumn();
                        columnWidth = 50;
                        break;
                    default:
                        column = new PBStringGridColumn();
                        columnWidth = 150;
                        break;
                }
                column.DataGroup = dg.Name;
                // Binding and ModelName use the view group's alias for the column, while the
                // string id uses the raw column name.
                column.DataColumn = dg.GetAlias(fi);
                column.ModelName = dg.GetAlias(fi);
                column.StringID = "STR_" + fi.Name;
                column.UMID = service.GetGUID();
                column.HeaderStyle.Width = columnWidth;
                column.HeaderStyle.BackColor = panel.BackColor;
                column.HeaderStyle.Height = 35;
                column.ItemStyle.Width = columnWidth;
                column.ItemStyle.BackColor = panel.BackColor;
                column.ItemStyle.Height = 35;
                panel.GridColumns.Add(column);
                totalWidth += columnWidth;
                if (!langStrings.ContainsKey(column.StringID))
                    langStrings.Add(column.StringID, column.StringID.Substring(4, column.StringID.Length - 4));
            }

            panel.DataKeyNames = primarykeys.ToArray();

            panel.UMID = service.GetGUID();
            panel.ModelName += previewPage.PortalControls.Count.ToString();
            previewPage.PortalControls.Add(panel);

            previewPage.Width = totalWidth + extrraWidth + 10;
            panel.Width = totalWidth + extrraWidth;

            // String ids are pushed to the languages only after the whole grid is built.
            AddStrings(langStrings);
            return previewPage;
        }

        /// <summary>
        /// Follows the same dialog, register and open sequence as GenerateInsertPage, with
        /// CreateSelectPage building the page.
        /// </summary>
        public IPortalSelectPage GenerateSelectPage(IDataGroup dataGroup)
        {
            IPortalSelectPage page = null;
            ISelectDGColumnsDialog dialog = oXFactory.Factory.Create(typeof(ISelectDGColumnsDialog).Name) as ISelectDGColumnsDialog;
            dialog.DataGroup = dataGroup;
            IWorkspaceDialog wdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
            DialogResult result = wdialog.ShowWorkspaceDialog();
            if (result == DialogResult.OK)
            {
                page = CreateSelectPage(dataGroup, dialog.SelectedColumns);
                if (page == null)
                {
                    dialog.Dispose();
                    return null;
                }
                oXPortalManager.Manager.AddPage(page);
                IModelDesigner pDesigner = oXModelDesignerFactory.Factory.Create(page.Type) as IModelDesigner;
                IWorkspaceWindow pWindow = oXWorkSpace.WorkSpace.ShowWindowContent(pDesigner);
                pWindow.SelectWindow();
                pDesigner.Model = page;
            }
            dialog.Dispose();
            return page;
        }

        /// <summary>
        /// Builds the select form with the same layout rules, numbers and dialog order as
        /// CreateInsertPage. Rows start at y=35, editors sit at x=165 and are at least 200 wide,
        /// and a save button sits under the last row. Returns null if the field editor or the name
        /// prompt is cancelled.
        /// </summary>
        private IPortalSelectPage CreateSelectPage(IDataGroup dg, List<IDGColumn> listColumns)
        {
            Dictionary<string, string> langStrings = new Dictionary<string, string>();

            ucEditFiledEditroDialog dialog = new ucEditFiledEditroDialog(listColumns);

            IWorkspaceDialog wdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);

            if (wdialog.ShowWorkspaceDialog() != DialogResult.OK)
                return null;


            IGUIDService service = oXPortalServices.Services.GetService(typeof(IGUIDService)) as IGUIDService;
            CPortal portal = oXPortalManager.Manager.Portal;

            int positionX = 10;
            int positionY = 35;
            int columnWidth = 150;
            int positionX_Edit = 165;
            int mandatoryW = 200;

            System.Drawing.Color pageColor = TemplateStyleTable.Style.LabelBackColor;
            Font titleFont = TemplateStyleTable.Style.LabelTitleFont;
            Color titleForeColor = TemplateStyleTable.Style.LabelTitleForeColor;
            Font labelFont = TemplateStyleTable.Style.LabelFont;
            Color labelForeColor = TemplateStyleTable.Style.LabelForeColor;

            PortalSelectPage selectPage = new PortalSelectPage();
            selectPage.UMID = service.GetGUID();
            string PageName = string.Empty;
            if (!GetPageName(out PageName))
                return null;
            
            selectPage.ModelName = PageName;
            selectPage.PageName = selectPage.ModelName;
            selectPage.DataGroup = dg.Name;
            selectPage.BackColor = TemplateStyleTable.Style.PageBackColor;

            CLabel titleLabel = new CLabel();
            titleLabel.STR_ID = "STR_" + selectPage.PageName + "_Description";
            titleLabel.X = 10;
            titleLabel.BackColor = pageColor;
            titleLabel.Width = Unit.Pixel(500);
            titleLabel.UMID = service.GetGUID();
            titleLabel.ModelName += selectPage.PortalControls.Count.ToString();
            titleLabel.TextFont = titleFont;
            titleLabel.ForeColor = titleForeColor;
            
            selectPage.PortalControls.Add(titleLabel);
            if (!langStrings.ContainsKey(titleLabel.STR_ID))
                langStrings.Add(titleLabel.STR_ID, titleLabel.STR_ID.Substring(4, titleLabel.STR_ID.Length - 4));

            foreach (FieldItem fi in dialog.FieldItems)
            {
                IDGColumn column = fi.DGColumn;
                // Here the field label comes from the model factory as an ILabel rather than being
                // constructed as a CLabel.
                ILabel label = oXModelFactory.Factory.CreateModel<ILabel>();
                label.X = positionX;
                label.Y = positionY;
                label.Width = columnWidth;
                label.Text = column.Name;
                label.STR_ID = "STR_" + column.Name;
                label.BackColor = pageColor;
                label.ForeColor = labelForeColor;
                label.TextFont = labelFont;
                if (!langStrings.ContainsKey(label.STR_ID))
                    langStrings.Add(label.STR_ID, label.STR_ID.Substring(4, label.STR_ID.Length - 4));

                IDataBindControl dbc = null;
                dbc = oXModelFactory.Factory.Create(fi.ControlType) as IDataBindControl;

                dbc.BackColor = pageColor;
                dbc.DataColumn = column.Name;
                dbc.DataGroup = dg.Name;
                dbc.X = positionX_Edit;
                dbc.Y = positionY;
                dbc.Width = mandatoryW > dbc.Width.Value ? Unit.Pixel(mandatoryW) : dbc.Width;
                positionY += (int)dbc.Height.Value; // only add height when it pair with Label
                positionY += 5; //Add additional space

                label.UMID = service.GetGUID();
                label.ModelName += selectPage.PortalControls.Count.ToString();
                selectPage.PortalControls.Add(label);

                dbc.UMID = service.GetGUID();
                dbc.ModelName += selectPage.PortalControls.Count.ToString();
                dbc.TextFont = labelFont;

                selectPage.PortalControls.Add(dbc as IPortalControl);

                if (fi.IsMandatory)
                {
                    IMandatoryFileldValidator validator = oXModelFactory.Factory.CreateModel<IMandatoryFileldValidator>();
                    // Reads the editor's ModelName after its count suffix was appended, so the
                    // validator targets the final name.
                    validator.ControlID = dbc.ModelName;

                    validator.X = dbc.X + (int)dbc.Width.Value + 5;
                    validator.Y = dbc.Y;

                    validator.UMID = service.GetGUID();
                    validator.ModelName += selectPage.PortalControls.Count.ToString();
                    selectPage.PortalControls.Add(validator);
                }
            }

            // The save button is constructed directly as a CButton and shares the "STR_Save" id
            // with insert pages.
            CButton button = new CButton();
            button.X = positionX_Edit;
            positionY += 5;
            button.Y = positionY;
            button.UMID = service.GetGUID();
            button.ModelName += selectPage.PortalControls.Count.ToString();
            button.STR_ID = "STR_Save";
            selectPage.PortalControls.Add(button);
            if (!langStrings.ContainsKey(button.STR_ID))
                langStrings.Add(button.STR_ID, button.STR_ID.Substring(4, button.STR_ID.Length - 4));
            positionY += (int)button.Height.Value; 

            // As on insert pages, the height is the button's bottom edge plus a 50-pixel margin.
            selectPage.Height = positionY + 50;

            AddStrings(langStrings);
            return selectPage;
        }

        /// <summary>
        /// Creates an empty select page bound to the data group, with PageBackColor, then registers
        /// it and opens its designer. Returns null if the name prompt is cancelled.
        /// </summary>
        public IPortalSelectPage GenerateBlankSelectPage(IDataGroup dataGroup)
        {
            IPortalSelectPage selectPage = new PortalSelectPage();

            IGUIDService service = oXPortalServices.Services.GetService(typeof(IGUIDService)) as IGUIDService;
            selectPage.UMID = service.GetGUID();
            string PageName = string.Empty;
            if (!GetPageName(out PageName))
                return null;

            selectPage.ModelName = PageName;
            selectPage.PageName = selectPage.ModelName;
            selectPage.DataGroup = dataGroup.Name;
            selectPage.BackColor = TemplateStyleTable.Style.PageBackColor;
            oXPortalManager.Manager.AddPage(selectPage);

            IModelDesigner pDesigner = oXModelDesignerFactory.Factory.Create(selectPage.Type) as IModelDesigner;
            IWorkspaceWindow pWindow = oXWorkSpace.WorkSpace.ShowWindowContent(pDesigner);
            pWindow.SelectWindow();
            pDesigner.Model = selectPage;
            return selectPage;
        }

        /// <summary>
        /// Creates a plain page that is not bound to any data group. Only the name prompt is shown,
        /// and cancelling it returns null before the GUID is assigned or the page is registered.
        /// </summary>
        public IPortalPage GenerateNewPage()
        {
            IPortalPage page = new PortalPage();

            IGUIDService service = oXPortalServices.Services.GetService(typeof(IGUIDService)) as IGUIDService;
            string PageName = string.Empty;
            if (!GetPageName(out PageName))
                return null;
                    page.ModelName = PageName;

            page.PageName = page.ModelName;
            page.UMID = service.GetGUID();
            page.BackColor = TemplateStyleTable.Style.PageBackColor;
            oXPortalManager.Manager.AddPage(page);

            IModelDesigner pDesigner = oXModelDesignerFactory.Factory.Create(page.Type) as IModelDesigner;
            IWorkspaceWindow pWindow = oXWorkSpace.WorkSpace.ShowWindowContent(pDesigner);
            pWindow.SelectWindow();
            pDesigner.Model = page;
            return page;
        }

        /// <summary>
        /// Shows the page-name dialog. The out value is set to empty first so every path assigns
        /// it. The method returns true with the entered name only when the dialog ends with OK.
        /// </summary>
        private bool GetPageName(out string PageName)
        {
            PageName = string.Empty;
            INewPageNameDialog dialog = oXFactory.Factory.Create(typeof(INewPageNameDialog).Name) as INewPageNameDialog;
            IWorkspaceDialog wdialog = oXWorkSpace.WorkSpace.CreateDialog(dialog);
            if (wdialog.ShowWorkspaceDialog() == DialogResult.OK)
            {
                PageName = dialog.PageName;
                return true;
            }

            return false;
        }

        /// <summary>
        /// Add all Strings
        /// Method must be called by the last step of generation
        /// </summary>
        private void AddStrings(Dictionary<string, string> langStrings)
        {
            // The collected id-to-text pairs are copied into a Hashtable for the language
            // manager's AddStrings call.
            Hashtable langTable = new Hashtable(langStrings);
            ILanguageManager manager = oXPortalServices.Services.GetService(typeof(ILanguageManager)) as ILanguageManager;
            ILanguageService ls = oXPortalServices.Services.GetService(typeof(ILanguageService)) as ILanguageService;

            // Every language receives the same default texts, which are the ids without their
            // prefix.
            foreach (Language language in manager.Languages)
            {
                manager.AddStrings(language, langTable, true);
            }
            // Languages are reloaded once, after all of them have been updated.
            manager.LoadLanguages(null);
        }

        #endregion
    }
}
