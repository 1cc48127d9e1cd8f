/*
 * Models a filter control that holds a criteria object, the name of the data set it filters, and
 * the ID of the grid that shows that data. The criteria object is created once in the constructor
 * and has no setter, so callers edit it in place. The control starts 450 wide and 80 high.
 */
using PortalBuilder.Base;

namespace PortalBuilder.Model

{
    [PortalModel]
     public class DynamicFilter:CPortalControl, IDynamicFilter 
    {
        /// <summary>
        /// 过滤条件.
        /// </summary>
        protected DBCriteria m_FilterCriteria = null;

        /// <summary>
        /// 数据集名
        /// </summary>
        protected string m_DataGroupName = "";

        /// <summary>
        /// 数据显示关联组件ID
        /// </summary>
        protected string m_DataGridViewID = "";

        public DynamicFilter()
        {
            m_FilterCriteria = new DBCriteria();
            Width = 450;
            Height = 80;
        }

        #region IDynamicFilter Members
        ~DynamicFilter()
        {
        }

        public PortalBuilder.Base.DBCriteria FilterCriteria
        {
            get
            {
                return m_FilterCriteria;
            }

        }

        public string DataGroupName
        {
            get
            {

                return  m_DataGroupName;
            }
            set
            {
                m_DataGroupName = value;
            }
        }

        public string DataGridViewID
        {
            get
            {

                return m_DataGridViewID;
            }
            set
            {
                
                    m_DataGridViewID = value;
             }
        }

        #endregion
    }

}
