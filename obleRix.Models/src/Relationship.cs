/*
 * Describes a link between two data sets by name. A parent data set and column supply a value, and
 * a child data set and column are matched against it. All five values are plain strings that start
 * empty and are stored without checking that the data sets or columns exist.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 实现数据集之间的关联模型
    /// </summary>
    [Serializable]
   public class Relationship :CBaseModel, IRelationShip
    {
        private string  m_Name = string.Empty ;
        private string m_ParentDataGroup =string .Empty ;
        private string m_ChildDataGroup =string .Empty ;
        private string m_ParentDGColumn = string.Empty;
        private string m_ChildDGColumn = string.Empty;

        /// <summary>
        /// Repeats the field initializers, so every string is empty, never null, on a new instance.
        /// </summary>
        public Relationship()
        {
            this.m_Name = string.Empty;
            this.m_ParentDataGroup = string.Empty;
            this.m_ChildDataGroup = string.Empty;
            this.m_ParentDGColumn = string.Empty;
            this.m_ChildDGColumn = string.Empty;
        }
        #region IRelationShip 成员

        /// <summary>
        /// 关联名称
        /// </summary>
        public string  Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                // Unlike the Name setters on ProcessNode and NodeTransition, setting Name here
                // does not also set the base model name.
                m_Name = value;
            }
        }

        /// <summary>
        /// 主数据集，提供关联值
        /// </summary>
        public string ParentDataGroup
        {
            get
            {
                return m_ParentDataGroup;
            }
            set
            {
                m_ParentDataGroup = value;
            }
        }

        /// <summary>
        /// 子数据集，用关联值过滤后的数据
        /// </summary>
       public string ChildDataGroup
        {
            get
            {
                return m_ChildDataGroup;
            }
            set
            {
                m_ChildDataGroup = value;
            }
        }

       /// <summary>
       /// 主数据集用于过滤子数据集的字段
       /// </summary>
       public string ParentDGColumn
        {
            get
            {
                return m_ParentDGColumn;
            }
            set
            {
                m_ParentDGColumn = value;
            }
        }

       /// <summary>
       /// 子数据集被主数据集过滤的字段
       /// </summary>
       public string ChildDGColumn
        {
            get
            {
                return m_ChildDGColumn;
            }
            set
            {
                m_ChildDGColumn = value;
            }
        }
        #endregion
    }
}
