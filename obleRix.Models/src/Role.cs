/*
 * A plain role record holding an ID, a name, a description and an active flag. A new role has ID
 * 0, an empty name and description, and is active. Dispose only resets fields, leaving Active as
 * it was.
 */
using System;
using System.Xml.Serialization;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 实现角色模型
    /// </summary>
    [Serializable]
    public class Role : IRole
    {
        private int m_ID = 0;
        private string m_Name = string.Empty;
        private string m_Description = string.Empty;
        private bool m_Active = true;

        public Role()
        { 
        }

        #region IRole 成员

        public int ID
        {
            get
            {
                return m_ID;
            }
            set
            {
                m_ID = value;
            }
        }

        public string Name
        {
            get
            {
                return m_Name;
            }
            set
            {
                m_Name = value;
            }
        }

        public bool Active
        {
            get
            {
                return m_Active;
            }
            set
            {
                m_Active = value;
            }
        }

        public string Description
        {
            get
            {
                return m_Description;
            }
            set
            {
                m_Description = value;
            }
        }
        #endregion

        #region IDisposable 成员

        /// <summary>
        /// 释放角色资源.
        /// </summary>
        public void Dispose()
        {
            // After this runs, Name and Description read as null rather than empty, so code
            // reading a disposed role must expect null.
            m_Description = null;
            m_Name = null;
            m_ID = 0;
        }

        #endregion
    }
}
