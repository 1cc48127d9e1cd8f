/*
 * An oXGroupControl whose caption comes from a language key, as in oXMultilangLabel: setting
 * STR_ID writes cydeNex.Language.GetString(STR_ID) into base.Text, and while a key is set the
 * hiding Text setter drops every assignment.
 */

namespace PortalBuilder.IDEControls
{
    public class oXMultilangGroupControl : oXGroupControl
    {
        protected string m_STR_ID = "";

        public oXMultilangGroupControl()
        {
        }

        public string STR_ID
        {
            get { return m_STR_ID; }
            set
            {
                m_STR_ID = value;
                OnSTR_ID_Changed();
            }
        }

        new public string Text
        {
            get { return base.Text; }
            set
            {
                if (string.IsNullOrEmpty(m_STR_ID))
                    base.Text = value;
            }
        }

        protected virtual void OnSTR_ID_Changed()
        {
            if (!string.IsNullOrEmpty(m_STR_ID))
                base.Text = PortalBuilder.IDE.cydeNex.Language.GetString(m_STR_ID);
        }
    }
}
