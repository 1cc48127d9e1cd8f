/*
 * Lets the user pick the IDE language from a ucLanguageList and applies it through the registered
 * ILanguageService. OnInitialize builds the list and subscribes to its selection event. A
 * selection that differs from the service's current language marks the pad dirty. OnApplay loads
 * the chosen language only when the pad is dirty, and OnClose unsubscribes and drops the list.
 */
using System;
using System.Text;
using PortalBuilder.IDE;

namespace PortalBuilder.IDEServices
{
    public class LanguageConfig : CBaseConfigPad
    {
        private ucLanguageList m_LangList = null;
        public LanguageConfig():
            base("Language", 0)
        {
            m_Title = cydeNex.Language.GetString("STR_LANGUAGE");
        }

        #region "操作"
        protected override void OnCancel()
        {
            base.OnCancel();
        }

        protected override bool OnApplay()
        {
            if (this.isDirty)
            {
                PortalBuilder.Base.ILanguageService languageSvc = oXIDEServices.Services.GetService(typeof(PortalBuilder.Base.ILanguageService)) as Base.ILanguageService;
                // Loads the language by the selected entry's Name; the dirty flag is cleared
                // afterwards whether or not anything was loaded.
                languageSvc.Load(m_LangList.SelectedLanguage.Name);
            }
            OnDirtyChanged(false);

            return base.OnApplay();
        }

        protected override void OnClose()
        {
            base.OnClose();

            if (m_LangList != null)
                m_LangList.SelectedLanguageChanged -= new EventHandler(m_LangList_SelectedLanguageChanged);
            m_LangList = null;
            // Clears the flag that OnInitialize set, pairing with dropping the list above.
            m_IsInitialize = false;
        }
        #endregion

        #region 初始化
        protected override void OnInitialize()
        {
            base.OnInitialize();

            m_LangList = new ucLanguageList();
            m_LangList.SelectedLanguageChanged += new EventHandler(m_LangList_SelectedLanguageChanged);

            m_IsInitialize = true;

            this.Controls.Clear();
            this.Controls.Add(m_LangList);
        } 
        #endregion

        #region 语言列表
        private void m_LangList_SelectedLanguageChanged(object sender, EventArgs e)
        {
            PortalBuilder.Base.ILanguageService languageSvc = oXIDEServices.Services.GetService(typeof(PortalBuilder.Base.ILanguageService)) as Base.ILanguageService;
            if (languageSvc.Language != m_LangList.SelectedLanguage)
                OnDirtyChanged(true);
        } 
        #endregion
    }
}
