/*
 * A grid column that holds one language's string table, keyed by string ID, and fetches it once
 * from the language manager service when built with a language. Its cells read and write that
 * table through GetString and SetString. The first write marks the column dirty, which adds an
 * asterisk to the header text and makes the header bold. The parameterless constructor leaves both
 * the language and the table null, so the string methods need the language constructor.
 */
using System;
using System.Collections;
using PortalBuilder.Base;
using System.Windows.Forms;

namespace obleRix.IDETranslator
{
    public class LanguageDataGridColumn: DataGridViewColumn
    {
        Language m_Language;
        Hashtable m_LanguageStrings;

        public LanguageDataGridColumn()
            : base(new LanguageDataGridColumnCell())
        {
            Width = 200;
        }

        public LanguageDataGridColumn(Language lang)
            : this()
        {
            m_Language = lang;
            ILanguageManager oLM = PortalBuilder.Base.oXLanguageServices.Services.GetService(typeof(ILanguageManager)) as ILanguageManager;
            // This stored table is the one that SetString changes and LanguageStrings returns.
            m_LanguageStrings = oLM.GetLangStrings(m_Language);
            HeaderCell = new LanguageColumnHeaderCell(oLM.GetLangugeImage(lang), lang.Name);
            HeaderText = lang.Name;

            
        }

        public Language Language
        {
            get
            {
                return m_Language;
            }
        }

        public String GetString(string stringID)
        {
            string val = m_LanguageStrings[stringID] as string;
            // A missing ID falls back to the ID itself, so an untranslated "btnOK" shows as
            // "btnOK".
            if (val == null) val = stringID;
            return val;
        }
        public void SetString(String strID, string strValue)
        {
            if (m_LanguageStrings.ContainsKey(strID))
                m_LanguageStrings[strID] = strValue;
            else
                m_LanguageStrings.Add(strID, strValue);

            // Only the first change goes through the setter, so the header is restyled once rather
            // than on every edit.
            if (!IsDirty)
            {
                IsDirty = true;
            }
        }

        bool m_IsDirty = false;
        public bool IsDirty
        {
            get
            {
                return m_IsDirty;
            }
            set
            {
                m_IsDirty = value;
                OnDirtyChanged();
            }
        }

        private void OnDirtyChanged()
        {
            if (IsDirty)
            {
                HeaderText = m_Language.Name + "*";
                // The font is built from DataGridView.Font, so the column must already be in a
                // grid.
                HeaderCell.Style.Font = new System.Drawing.Font(DataGridView.Font, System.Drawing.FontStyle.Bold);
            }
            else
            {
                HeaderText = m_Language.Name;
                HeaderCell.Style.Font = new System.Drawing.Font(DataGridView.Font, System.Drawing.FontStyle.Regular);
            }
        }

        public Hashtable LanguageStrings
        {
            get
            {
                return m_LanguageStrings;
            }
        }
    }
}
