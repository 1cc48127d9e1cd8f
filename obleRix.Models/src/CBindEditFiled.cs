/*
 * Holds the settings of a secondary edit box that can draw its choices from a data set. The
 * settings are a flag saying whether it binds at all, the name of the source data set, and the
 * columns used for each item's stored value and shown text. Every setting starts as false or an
 * empty string, and each property stores whatever it is given without checks.
 */
using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 实现副编辑框(要求绑定的组件)的基本实现.
    /// </summary>
    [Serializable]
    [PortalModel]
    public class CBindEditFiled : CDataBindControl, IBindEditFiled 
    {
        /// <summary>
        /// 副编辑框的数据来源数据集.
        /// </summary>
        protected string m_SourceDataGroup = string.Empty;

        /// <summary>
        /// 副编辑框是否需要绑定到数据集
        /// </summary>
        protected bool m_IsBind = false;

        /// <summary>
        /// 副编辑框的m_SourceDataGroup源的值字段.
        /// </summary>
        protected string m_SourceValueColumn = string.Empty;

        /// <summary>
        /// 显示的数据源文本字段
        /// </summary>
        protected string m_SourceTextColumn = string.Empty;

        public CBindEditFiled() { }
        #region IBindEditFiled 成员

        /// <summary>
        /// 副编辑框是否需要绑定到数据集
        /// </summary>
        public bool IsBind
        {
            get
            {
                return m_IsBind;
            }
            set 
            {
                m_IsBind = value;
            }
        }

        ///绑定数据集的名称
        public string SourceDataGroup
        {
            get
            {
                return m_SourceDataGroup;
            }
            set 
            {
                m_SourceDataGroup = value;
            }
        }

        ///绑定数据集的值
        public string SourceValueColumn
        {
            get
            {
                return m_SourceValueColumn;
            }
            set 
            { 
                m_SourceValueColumn = value; 
            }
        }

        ///绑定数据集的文本
        public string SourceTextColumn
        {
            get
            {
                return m_SourceTextColumn;
            }
            set 
            {
                m_SourceTextColumn = value;
            }
        }
        #endregion
    }
}
