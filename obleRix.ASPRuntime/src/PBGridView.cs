namespace PortalBuilder.ASP
{
    /// <summary>
    /// The grid of the old portal grid control: the portal grid view with its insert setting.
    /// </summary>
    public class PBGridView : BaseGridView
    {
        private bool m_PropCanInsert = false;

        public bool PropCanInsert
        {
            get { return m_PropCanInsert; }
            set { m_PropCanInsert = value; }
        }
    }
}
