using System.Windows.Forms;

namespace obleRix.SQLExternalDataGroupProvider
{
    /// <summary>
    /// The progress bar shown in the status bar while tables are read and merged.
    /// </summary>
    public class ucProgressDialog : UserControl
    {
        private ProgressBar m_ProgressBar = new ProgressBar();

        public ucProgressDialog()
        {
            Width = 150;
            Height = 16;
            m_ProgressBar.Dock = DockStyle.Fill;
            m_ProgressBar.Step = 1;
            Controls.Add(m_ProgressBar);
        }

        public ProgressBar ProgressBar
        {
            get { return m_ProgressBar; }
        }
    }
}
