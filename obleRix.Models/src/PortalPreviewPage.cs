/*
 * Represents a page used to preview data. It extends PortalPage with the name of one data set,
 * which starts empty rather than null and is stored as given.
 */
namespace PortalBuilder.Model
{
    /// <summary>
    /// 实现数据预览的页
    /// </summary>
    public class PortalPreviewPage : PortalPage,IPortalPreviewPage
    {
        /// <summary>
        /// 当此页为动作页时,此应数据集名.
        /// </summary>
        private string m_DataGroup;

        
        public PortalPreviewPage()
        {
            m_DataGroup = string.Empty;
        }
        #region IPortalPreviewPage 成员

        public string DataGroup
        {
            get
            {
                return m_DataGroup;
            }
            set
            {
                m_DataGroup = value;
            }
        }

        #endregion
    }
}
