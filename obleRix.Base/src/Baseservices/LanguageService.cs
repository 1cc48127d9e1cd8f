/*
 * Holds the active language and its string table and turns string IDs into text. On initialization
 * it reads the last used language name from the memento service ("LANGUAGE_MEMENTO" /
 * "CURENT_LANGUAGE"). If none is stored, it uses the configured "DefaultLanguage" or "English",
 * and then loads that language. Load gets the language and its strings from the ILanguageManager
 * in the service host and saves a new memento, so the choice persists. The manager must be
 * registered in the host before Load runs.
 */
using System;
using System.Collections;
using System.Windows.Forms;


namespace PortalBuilder.Base.Baseservices
{
    [Serializable()]public class LanguageService : AbstractService, ILanguageService
    {
        /// <summary>
        /// Load replaces this table with the manager's table; it stays empty when the language is
        /// not found.
        /// </summary>
        private Hashtable m_LangStrigs = new Hashtable();
        private Language m_Language = null;
        private string m_DefaultLangName = "English";


        public LanguageService()
        {

        }

        public override void InitilizeService(ConfigCollection config)
        {
            m_IsInitalized = true;
            base.InitilizeService(config);
             
            if (config != null )
                if (config["DefaultLanguage"] != null )
                    m_DefaultLangName = (string)config["DefaultLanguage"];

            LoadLanguageFromMemnto();
            m_IsInitalized = true;
        }



        public virtual void Load(string langName)
        {
            ILanguageManager langManager = null;
            IMementoService memantoSrv = null;

            if (this is IServiceHostProvider)
            {
                langManager = (ILanguageManager)((IServiceHostProvider)this).Services.GetService(typeof(ILanguageManager));
                memantoSrv = (IMementoService)((IServiceHostProvider)this).Services.GetService(typeof(IMementoService));
            }

            m_LangStrigs.Clear();
            // An unknown name leaves m_Language null and the table empty, so GetString then
            // returns IDs unchanged.
            m_Language = langManager.GetLanguage(langName);

            if (m_Language != null)
                m_LangStrigs = langManager.GetLangStrings(m_Language);

            // The memento is saved even when no language was found, and it then records "Default".
            if (memantoSrv != null)
            {
                memantoSrv.SaveMemento(CreateMemento());
            }
        }

        public Language Language
        {
            get { return m_Language; }
        }


        /// <summary>
        /// An ID with no entry comes back as itself; for example, "Save" with no translation
        /// returns "Save".
        /// </summary>
        public string GetString(string stringID)
        {
            string ret;

            ret = m_LangStrigs[stringID] as string;

            if (ret == null)
                ret = stringID;

            return ret;
        }

        public string GetLanguageImagePath()
        {
            ILanguageManager langManager = null;

            if (this is IServiceHostProvider)
            {
                langManager = (ILanguageManager)(((IServiceHostProvider)this).Services.GetService(typeof(ILanguageManager)));
            }
            return langManager.GetLangugeImage(m_Language);
        }

        #region IPBLanguage Members
        public Hashtable Strings
        {
            get { return m_LangStrigs; }
        }
        #endregion

        private void LoadLanguageFromMemnto()
        {
            try
            {
                IMementoService isrvMemento = null;

                if (this is IServiceHostProvider)
                {
                    isrvMemento = (IMementoService)((IServiceHostProvider)this).Services.GetService(typeof(IMementoService));
                }

                IMementoState imementoState = null;
                if (isrvMemento != null)
                    imementoState = isrvMemento.GetMemento("LANGUAGE_MEMENTO");

                string langName = m_DefaultLangName;

                // The inner catch turns a missing or unreadable saved value into the default name.
                // The finally makes Load run in every case. Any failure inside Load is reported
                // through the message box below.
                try
                {

                    if (imementoState != null)
                        langName = imementoState.GetValue("CURENT_LANGUAGE").ToString();
                    else
                        langName = m_DefaultLangName;
                }
                catch
                {
                    langName = m_DefaultLangName;
                }
                finally
                {
                    Load(langName);
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString(), "LoadLanguageFromMemnto");
            }
		}

		/// <summary>
		/// Records the active language name under the same keys LoadLanguageFromMemnto reads, using
		/// "Default" when no language is active.
		/// </summary>
		private IMementoState CreateMemento() 
		{
			MementoState state = new MementoState("LANGUAGE_MEMENTO");
            if (m_Language == null)
                state.AddValue("CURENT_LANGUAGE", "Default");
            else
                state.AddValue("CURENT_LANGUAGE", m_Language.Name);
			return state;
		}
    }
}
