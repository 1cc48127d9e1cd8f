/*
 * Dialog that adds a language to the portal: the user picks a culture, and OK registers it with
 * the language manager (written to Languages.xml at once) and adds its column to the grid.
 * OK is refused for a language the portal already has.
 */
using System;
using System.Globalization;
using System.Text;
using System.Windows.Forms;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.PortalServices;

namespace PortalBuilder.LanguageDesigner
{
    public class ucNewLanguage : Form
    {
        /// <summary>
        /// The caller's grid itself, not a copy, so the column that OK adds shows up in the
        /// designer's grid.
        /// </summary>
        private LanguageDataGrid m_Grid = null;
        private ComboBox cmbCulture = new ComboBox();

        public ucNewLanguage(LanguageDataGrid grid)
        {
            m_Grid = grid;
            Text = cydeNex.Language.GetString("STR_NewLanguage");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 76);
            cmbCulture.DropDownStyle = ComboBoxStyle.DropDownList;
            cmbCulture.SetBounds(8, 8, 304, 22);
            // Only neutral cultures are offered, sorted by English name using the current
            // culture's string comparison, and the invariant culture is left out by comparing
            // LCIDs.
            CultureInfo[] cultures = CultureInfo.GetCultures(CultureTypes.NeutralCultures);
            Array.Sort(cultures, delegate(CultureInfo a, CultureInfo b) { return string.Compare(a.EnglishName, b.EnglishName); });
            foreach (CultureInfo culture in cultures)
            {
                if (culture.LCID != CultureInfo.InvariantCulture.LCID)
                    cmbCulture.Items.Add(new CultureItem(culture));
            }
            // OK has no DialogResult of its own, so the dialog stays open until btnOK_Click sets
            // one, and each refusal below leaves it open.
            Button btnOK = new Button();
            btnOK.Text = cydeNex.Language.GetString("STR_OK");
            btnOK.SetBounds(156, 44, 75, 24);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = cydeNex.Language.GetString("STR_CANCEL");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(237, 44, 75, 24);
            Controls.AddRange(new Control[] { cmbCulture, btnOK, btnCancel });
            // Enter runs btnOK_Click, and Escape closes the dialog with Cancel.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            CultureItem item = cmbCulture.SelectedItem as CultureItem;
            // With no culture selected, OK does nothing.
            if (item == null)
                return;
            ILanguageManager manager = (ILanguageManager)oXPortalServices.Services.GetService(typeof(ILanguageManager));
            CultureInfo culture = item.Culture;
            // Languages are matched by English name, so a culture whose English name the manager
            // already knows is refused.
            if (manager.GetLanguage(culture.EnglishName) != null)
            {
                MessageBox.Show(cydeNex.Language.GetString("STR_LANGUAGE_EXISTS"), Text);
                return;
            }
            // For English, code page 1252 gives the web name "windows-1252", and the three-letter
            // code becomes "ENG".
            int codePage = culture.TextInfo.ANSICodePage;
            Language lang = new Language(culture.EnglishName, Encoding.GetEncoding(codePage).WebName, codePage,
                culture.ThreeLetterISOLanguageName.ToUpper(), culture.LCID);
            manager.AddLanguage(lang, null);
            m_Grid.Columns.Add(new LanguageDataGridColumn(lang));
            // This closes the dialog, but ucLanguageDesigner.NewLanguage ignores the result, so
            // adding a language does not set IsDirty.
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// ToString supplies the combo box's display text, and SelectedItem gives back the wrapped
        /// culture.
        /// </summary>
        private class CultureItem
        {
            public CultureInfo Culture;
            public CultureItem(CultureInfo culture) { Culture = culture; }
            public override string ToString() { return Culture.EnglishName; }
        }
    }
}
