/*
 * Shows one language's flag and name beside a text box, docked to the top so rows stack. The
 * LangString property reads and writes the box's text. The focus handlers switch keyboard input to
 * this row's language and then back to the default.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using PortalBuilder.PortalServices;
using PortalBuilder.Base;

namespace PortalBuilder.LanguageDesigner
{
    public partial class ucLangString : UserControl
    {
        Language m_Language = null;
        public ucLangString()
        {
            InitializeComponent();
            // The focus handlers are attached here so that the Language constructor, which chains
            // to this one, also gets them.
            txtString.GotFocus += new EventHandler(txtString_GotFocus);
            txtString.LostFocus += new EventHandler(txtString_LostFocus);
            this.Dock = DockStyle.Top;
        }

        public ucLangString(Language lang)
            : this()
        {
            m_Language = lang;
            lblLanguage.Text = m_Language.Name;
            ILanguageManager mgr = (ILanguageManager)oXPortalServices.Services.GetService(typeof(ILanguageManager));
            string strFlag = mgr.GetLangugeImage(m_Language);
            // A null or empty path from the language manager leaves the picture box blank instead
            // of loading a file.
            imgLang.Image = String.IsNullOrEmpty(strFlag) ? null : Image.FromFile(strFlag);
            this.Disposed += delegate { if (imgLang.Image != null) imgLang.Image.Dispose(); };
        }

        void txtString_LostFocus(object sender, EventArgs e)
        {
            // This restores the system default input language, not whichever one was active before
            // the box got focus.
            InputLanguage.CurrentInputLanguage = InputLanguage.DefaultInputLanguage;
        }

        void txtString_GotFocus(object sender, EventArgs e)
        {
            // LICD is used as the culture name that picks the input language.
            InputLanguage.CurrentInputLanguage = InputLanguage.FromCulture(new CultureInfo(m_Language.LICD));
        }

        public string LangString
        {
            get { return txtString.Text; }
            set { txtString.Text = value; }
        }

        ~ucLangString()
        { 
        }
    }
}
