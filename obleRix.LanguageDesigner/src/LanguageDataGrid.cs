/*
 * Builds a translation grid whose frozen, read-only first column lists every text key from the
 * language service, with one more column for each language the manager loads from the portal's
 * Language folder. Language cells store no value of their own. They show the text found by looking
 * up their row's key in their column's hashtable, and an edit writes back into that hashtable and
 * marks the column dirty. A dirty column's header gets an asterisk and a bold font until
 * SaveLanguages hands its table to the manager. While editing, the keyboard switches to the cell's
 * language, and each header draws a flag image beside the name.
 */
using System;
using System.ComponentModel;
using System.Text;
using PortalBuilder.IDE;
using PortalBuilder.PortalServices;
using System.Windows.Forms;
using System.Drawing;
using PortalBuilder.Base;



namespace PortalBuilder.LanguageDesigner
{
    public class LanguageDataGrid : DataGridView
    {
        /// <summary>
        /// Column 0 holds the text keys that every language cell reads through its row to find its
        /// text.
        /// </summary>
        private DataGridViewTextBoxColumn m_StrngIDColumn;

        public LanguageDataGrid() 
        {
            InitializeComponent();

            // Columns and rows are built during construction, so the language manager and the
            // language service must already be registered with oXPortalServices.
            LoadLanguages();

            Dock = DockStyle.Fill;
        }

        ~LanguageDataGrid()
        {
        }

        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // LanguageDataGrid
            // 
            this.AllowUserToAddRows = false;
            this.AllowUserToResizeRows = false;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MultiSelect = false;
            this.RowHeadersVisible = false;
            this.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        public void LoadLanguages()
        {
            // Clearing first lets LoadLanguages be called again to rebuild the grid without
            // duplicating columns.
            foreach (DataGridViewColumn oldColumn in this.Columns)
            {
                LanguageColumnHeaderCell oldHeader = oldColumn.HeaderCell as LanguageColumnHeaderCell;
                if (oldHeader != null)
                    oldHeader.Dispose();
            }
            this.Columns.Clear();
            m_StrngIDColumn = new DataGridViewTextBoxColumn();
            m_StrngIDColumn.ReadOnly = true;
            m_StrngIDColumn.Frozen = true;
            Columns.Add(m_StrngIDColumn);

            ILanguageManager manager = (ILanguageManager)oXPortalServices.Services.GetService(typeof(ILanguageManager));
            
            // The path is built by plain concatenation, so PortalDirectory needs a trailing
            // separator for the Language subfolder to be found.
            manager.LoadLanguages(oXPortalManager.Manager.PortalDirectory + "Language\\");
            foreach (Language lang in manager.Languages)
            {
                LanguageDataGridColumn langCol = new LanguageDataGridColumn(lang);
                this.Columns.Add(langCol);
            }

            ILanguageService languageService = 
                (ILanguageService)oXPortalServices.Services.GetService(typeof(ILanguageService));

            // With no keys the grid keeps its columns but gets no rows.
            if (languageService.Strings.Count <= 0)
                return;

            // All rows are created in one call and then filled in key enumeration order. Only
            // column 0 gets a value, because the language cells compute theirs.
            Rows.Add(languageService.Strings.Count);

            int nIndex = 0;
            foreach (string strKey in languageService.Strings.Keys)
            {
                Rows[nIndex].Cells[0].Value = strKey;
                nIndex++;
            }
        }

        public override void NotifyCurrentCellDirty(bool dirty)
        {
            base.NotifyCurrentCellDirty(dirty);
        }

        /// <summary>
        /// The CellEndEdit event is raised only when at least one language column has unsaved
        /// edits. Otherwise it is swallowed.
        /// </summary>
        protected override void OnCellEndEdit(DataGridViewCellEventArgs e)
        {
            foreach (DataGridViewColumn column in this.Columns)
            {
                LanguageDataGridColumn langColumn = column as LanguageDataGridColumn;
                if (langColumn != null && langColumn.IsDirty)
                {
                    base.OnCellEndEdit(e);
                    break;
                }
            }
        }

        /// <summary>
        /// Writes the full string table of every dirty language column through the manager and
        /// clears its dirty flag, which also resets the header. Clean columns are skipped, and the
        /// result is always true.
        /// </summary>
        public bool SaveLanguages()
        {
            ILanguageManager manager = (ILanguageManager)oXPortalServices.Services.GetService(typeof(ILanguageManager));
            ILanguageService languageService =
                (ILanguageService)oXPortalServices.Services.GetService(typeof(ILanguageService));

            foreach (DataGridViewColumn column in this.Columns)
            {
                LanguageDataGridColumn langColumn = column as LanguageDataGridColumn;
                if (langColumn != null && langColumn.IsDirty)
                {
                    manager.AddStrings(langColumn.Language, langColumn.LanguageStrings, false);
                    langColumn.IsDirty = false;
                }
            }
            return true;
        }        
    }// end of class

    /// <summary>
    /// One column per language. It holds that language's string table, fetched from the manager,
    /// and tracks whether the table was edited since it was loaded or last saved.
    /// </summary>
    public class LanguageDataGridColumn : DataGridViewColumn
    {
        private Language m_Language = null;
        private System.Collections.Hashtable m_LanguageStrings = null;
        private bool m_IsDirty = false;

        /// <summary>
        /// The template cell passed to the base constructor makes every cell of this column a
        /// LanguageDataGridColumnCell.
        /// </summary>
        public LanguageDataGridColumn()
            : base(new LanguageDataGridColumnCell())
        {
            Width = 250;
        }

        public LanguageDataGridColumn(Language lang) : this()
        {
            m_Language = lang;
            ILanguageManager manager = (ILanguageManager)oXPortalServices.Services.GetService(typeof(ILanguageManager));
            m_LanguageStrings = manager.GetLangStrings(m_Language);
            // The header cell receives the flag image path and the name. Setting HeaderText
            // afterwards also stores the name through LanguageColumnHeaderCell.SetValue.
            HeaderCell = new LanguageColumnHeaderCell(manager.GetLangugeImage(lang), lang.Name);
            HeaderText = lang.Name;
        }

        public Language Language
        {
            get { return m_Language; }
        }

        /// <summary>
        /// Falls back to the key itself when the table has no string for it, so a missing "BTN_OK"
        /// is shown as "BTN_OK".
        /// </summary>
        public string GetString(string stringID)
        {
            string strResult = m_LanguageStrings[stringID] as string;
            if (strResult == null)
            {
                strResult = stringID;
            }
            return strResult;
        }

        /// <summary>
        /// Overwrites or adds the entry, then marks the column dirty. The flag is set only on the
        /// first change, so the header is not rebuilt on every edit.
        /// </summary>
        public void SetString(string strID, string strValue)
        {
            if (m_LanguageStrings.ContainsKey(strID))
                m_LanguageStrings[strID] = strValue;
            else
                m_LanguageStrings.Add(strID, strValue);

            if (!IsDirty)
            {
                IsDirty = true;
            }
        }

        public bool IsDirty
        {
            get { return m_IsDirty; }
            set
            {
                m_IsDirty = value;
                OnDirtyChanged();
            }
        }

        /// <summary>
        /// A dirty column shows its name with an asterisk in bold, and a clean one shows the plain
        /// name in regular weight. The font is derived from the grid's font, so the column must
        /// belong to a grid.
        /// </summary>
        private void OnDirtyChanged()
        {
            if (IsDirty)
            {
                HeaderText = m_Language.Name + "*";
                HeaderCell.Style.Font = new Font(DataGridView.Font, FontStyle.Bold);
            }
            else
            {
                HeaderText = m_Language.Name;
                HeaderCell.Style.Font = new Font(DataGridView.Font, FontStyle.Regular);
            }
        }

        /// <summary>
        /// This returns the live table that SetString edits, and SaveLanguages passes it on as it
        /// is.
        /// </summary>
        public System.Collections.Hashtable LanguageStrings
        {
            get { return m_LanguageStrings; }
        }
    }// end of LanguageDataGridColumn

    /// <summary>
    /// Displayed text is looked up by the key in column 0 of the cell's row, and edits go into the
    /// owning column's table.
    /// </summary>
    public class LanguageDataGridColumnCell : DataGridViewTextBoxCell
    {
        public LanguageDataGridColumnCell(): base()
        {
        }

        public LanguageDataGridColumn LanguageColumn
        {
            get { return OwningColumn as LanguageDataGridColumn; }
        }

        public Language Language
        {
            get 
            {
                LanguageDataGridColumn col = OwningColumn as LanguageDataGridColumn;
                if (col == null)
                    return null;

                return col.Language;
            }
        }
        /// <summary>
        /// Returns the key of this cell's row, or null while the cell is not in a grid or a row.
        /// </summary>
        public string STR_ID
        {
            get
            {
                if (this.DataGridView == null)
                    return null;

                if (OwningRow == null)
                    return null;

                return (string)OwningRow.Cells[0].Value;
            }
        }

        /// <summary>
        /// Empty when there is no key or the cell is not in a language column. Otherwise it returns
        /// the column's text, which may be the key itself.
        /// </summary>
        public string STR_ID_Value
        {
            get
            {
                if (string.IsNullOrEmpty(STR_ID) || Language == null)
                    return string.Empty;

                if (LanguageColumn != null)
                {
                    return LanguageColumn.GetString(STR_ID);
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// The stored value is ignored, so the shown text, and the text the editor starts with,
        /// always come from the column's table.
        /// </summary>
        protected override object GetFormattedValue(object value, int rowIndex, ref DataGridViewCellStyle cellStyle, TypeConverter valueTypeConverter, TypeConverter formattedValueTypeConverter, DataGridViewDataErrorContexts context)
        {
            return STR_ID_Value;
        }

        public override Type EditType
        {
            get
            {
                return typeof(StringIDEditingControl);
            }
        }

        public override object DefaultNewRowValue
        {
            get
            {
                return STR_ID == null ? string.Empty : STR_ID;
            }
        }

        /// <summary>
        /// The grid may reuse one editing control for many cells, so the language is handed over
        /// every time editing starts.
        /// </summary>
        public override void InitializeEditingControl(int rowIndex, object initialFormattedValue, DataGridViewCellStyle dataGridViewCellStyle)
        {
            // Mono's text box cell puts a plain text box of its own in place of the grid's editing
            // control of EditType; there the grid's own editing control takes the cell's text.
            if (Type.GetType("Mono.Runtime") == null)
                base.InitializeEditingControl(rowIndex, initialFormattedValue, dataGridViewCellStyle);
            else
                DataGridView.EditingControl.Text = Convert.ToString(initialFormattedValue);
            StringIDEditingControl editControl = this.DataGridView.EditingControl as StringIDEditingControl;
            editControl.Language = this.Language;
        }

        /// <summary>
        /// A key with Ctrl, such as the designer's Ctrl+S, is a shortcut and doesn't start an edit,
        /// which Mono's text box cell would start.
        /// </summary>
        public override bool KeyEntersEditMode(KeyEventArgs e)
        {
            return !e.Control && base.KeyEntersEditMode(e);
        }

        protected override void OnDataGridViewChanged()
        {
            base.OnDataGridViewChanged();
        }

        /// <summary>
        /// Records the edit in the column's table first, which marks the column dirty. It then
        /// bolds this cell to show the change and finally stores the value in the cell as usual.
        /// The text the cell already shows is no edit: Mono's grid commits the editor's text at the
        /// end of every edit, typed or not.
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            if (Convert.ToString(value) == STR_ID_Value)
                return base.SetValue(rowIndex, value);
            this.LanguageColumn.SetString(STR_ID, Convert.ToString(value));
            Style.Font = new Font(DataGridView.Font, FontStyle.Bold);
            return base.SetValue(rowIndex, value);
        }
    }// end of LanguageDataGridColumnCell

    /// <summary>
    /// Text editor for language cells that puts the keyboard into the cell's language while it has
    /// focus.
    /// </summary>
    public class StringIDEditingControl : DataGridViewTextBoxEditingControl
    {
        private Language m_Language = null;

        public StringIDEditingControl() : base()
        {
        }

        ~StringIDEditingControl()
        {
            m_Language = null;
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);

            // The language's LICD is used as a culture name to find the matching installed input
            // language.
            System.Windows.Forms.InputLanguage.CurrentInputLanguage =
                InputLanguage.FromCulture(new System.Globalization.CultureInfo(m_Language.LICD));
        }

        protected override void OnLostFocus(EventArgs e)
        {
            // Restores the system's default input language when the editor loses focus.
            if (m_Language != null)
                System.Windows.Forms.InputLanguage.CurrentInputLanguage =
                    InputLanguage.DefaultInputLanguage;

            base.OnLostFocus(e);
        }

        public Language Language
        {
            get { return m_Language; }
            set { m_Language = value; }
        }
    }// end of StringIDEditingControl

    /// <summary>
    /// Column header that draws the language's flag image to the left of its name.
    /// </summary>
    public class LanguageColumnHeaderCell : DataGridViewColumnHeaderCell
    {
        private StringFormat m_StringFormat;
        private Image m_LangImage = null;
        private string m_HeaderText = "";

        public LanguageColumnHeaderCell(string imageFile, string headerText) 
        {
            m_HeaderText = headerText;
            try
            {
                // A missing path or an unreadable image leaves m_LangImage null, and the header
                // then paints only in the standard way.
                if( !string.IsNullOrEmpty(imageFile))
                    m_LangImage = Image.FromFile(imageFile);
            }
            catch
            {
            }
            // The name is drawn left-aligned and vertically centred, and it is cut with an
            // ellipsis when it does not fit.
            m_StringFormat = new StringFormat();
            m_StringFormat.Alignment = StringAlignment.Near;
            m_StringFormat.LineAlignment = StringAlignment.Center;
            m_StringFormat.Trimming = StringTrimming.EllipsisCharacter;
        }

        /// <summary>
        /// Keeps the header text in its own field instead of the cell's value.
        /// </summary>
        protected override bool SetValue(int rowIndex, object value)
        {
            m_HeaderText = value.ToString();
            return true;
        }

        /// <summary>
        /// The value stays empty; Paint hands the base painter m_HeaderText when there is no flag
        /// and draws the name itself beside the flag otherwise.
        /// </summary>
        protected override object GetValue(int rowIndex)
        {
            return string.Empty;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && m_LangImage != null)
            {
                m_LangImage.Dispose();
                m_LangImage = null;
            }
            base.Dispose(disposing);
        }

        protected override void Paint(
            System.Drawing.Graphics graphics, 
            System.Drawing.Rectangle clipBounds,
            System.Drawing.Rectangle cellBounds, 
            int rowIndex, 
            DataGridViewElementStates dataGridViewElementState, 
            object value, 
            object formattedValue,
            string errorText, 
            DataGridViewCellStyle cellStyle,
            DataGridViewAdvancedBorderStyle advancedBorderStyle, 
            DataGridViewPaintParts paintParts)
        {
            if (m_LangImage == null)
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
                    m_HeaderText, m_HeaderText, errorText, cellStyle,
                        advancedBorderStyle, paintParts);
            else
            {
                // Background and borders are painted first, so the image and the text are drawn on
                // top of them.
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState,
                    value, formattedValue, errorText, cellStyle,
                        advancedBorderStyle, paintParts);

                // The image gets a 35 px box 2 px in from the left edge, and the text starts 5 px
                // after that box. With cellBounds.X = 100 and a 250 px cell, the image spans 102
                // to 137 and the text box starts at 140 with a width of 205. The top and the width
                // come from cellBounds, with 4 px kept above and below.
                Rectangle rectImage = new Rectangle(cellBounds.X + 2, cellBounds.Y + 4, 35, cellBounds.Height - 8);
                Rectangle rectText = new Rectangle(cellBounds.X + 35 + 5, cellBounds.Y + 4, cellBounds.Width - 35 - 10, cellBounds.Height - 8);

                graphics.DrawImage(m_LangImage, rectImage);
                using (SolidBrush textBrush = new SolidBrush(cellStyle.ForeColor))
                    graphics.DrawString(m_HeaderText, cellStyle.Font,
                        textBrush, rectText, m_StringFormat);
            }
        }
    }// end of LanguageColumnHeaderCell
}
