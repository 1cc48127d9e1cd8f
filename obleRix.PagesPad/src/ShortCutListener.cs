using PortalBuilder.Base.ShortCut;
using System.Windows.Forms;
using PortalBuilder.Base;


namespace PortalBuilder.PagesPad
{
    public class ShortCutListener : IShortCutListener
    {
        /// <summary>
        /// True between the Ctrl+P press and the next key.
        /// </summary>
        bool m_State = false;

        public ShortCutListener()
        {
        }
        ~ShortCutListener()
        {
        }
        public void Notify(Keys key, bool shift, bool ctrl, bool alt)
        {
            // With the flag already set, a second Ctrl+P goes to the else branch and runs the
            // new-page command.
            if (key == Keys.P && ctrl == true && !m_State)
                m_State = true;
            else if (m_State)
            {
                switch (key)
                {
                    case Keys.I:
                        tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalInsertPage\\NewByWizard\\", null);

                        break;
                    case Keys.P:
                        tellaRio.Factory.ExecudeCommand("IDE\\Pages\\PortalPage\\New\\", null);
                        break;
                }
                m_State = false;
            }
        }
    }
}
