/*
 * Dialog that adds a string ID to the grid. OK is refused for an empty ID or one the grid already
 * lists; otherwise every language column gets the ID as its text, which marks the columns to be
 * saved, and the dialog returns OK.
 */
using System;
using System.Windows.Forms;
using PortalBuilder.IDE;

namespace PortalBuilder.LanguageDesigner
{
    public class ucNewString : Form
    {
        private LanguageDataGrid m_Grid = null;
        private TextBox txtStringID = new TextBox();

        public ucNewString(LanguageDataGrid grid)
        {
            m_Grid = grid;
            Text = cydeNex.Language.GetString("STR_NewString");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new System.Drawing.Size(320, 76);
            txtStringID.SetBounds(8, 8, 304, 22);
            Button btnOK = new Button();
            btnOK.Text = cydeNex.Language.GetString("STR_OK");
            btnOK.SetBounds(156, 44, 75, 24);
            btnOK.Click += new EventHandler(btnOK_Click);
            Button btnCancel = new Button();
            btnCancel.Text = cydeNex.Language.GetString("STR_CANCEL");
            btnCancel.DialogResult = DialogResult.Cancel;
            btnCancel.SetBounds(237, 44, 75, 24);
            Controls.AddRange(new Control[] { txtStringID, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string stringID = txtStringID.Text.Trim();
            bool used = stringID.Length == 0;
            foreach (DataGridViewRow row in m_Grid.Rows)
                used |= stringID == (string)row.Cells[0].Value;
            if (used)
            {
                MessageBox.Show(cydeNex.Language.GetString("STR_INVALID_NAME"), Text);
                return;
            }
            foreach (DataGridViewColumn column in m_Grid.Columns)
            {
                if (column is LanguageDataGridColumn)
                    ((LanguageDataGridColumn)column).SetString(stringID, stringID);
            }
            m_Grid.Rows[m_Grid.Rows.Add()].Cells[0].Value = stringID;
            DialogResult = DialogResult.OK;
        }
    }
}
