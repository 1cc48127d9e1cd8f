/*
 * Serializable holder for a permission's numeric ID, name and description; the ID starts at zero
 * and the two strings start empty, never null.
 */
using System;

namespace PortalBuilder.Model
{
    [Serializable]
    public class Permission : IPermission
    {
        private int m_PermissionID = 0;
        private string m_Name = string.Empty;
        private string m_Description = string.Empty;

        public int PermissionID
        {
            get { return m_PermissionID; }
            set { m_PermissionID = value; }
        }

        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }
        }

        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }
        }


        #region IDisposable Members

        /// <summary>
        /// Holds no resources, so Dispose does nothing and the object stays usable after it.
        /// </summary>
        public void Dispose()
        {
           
        }

        #endregion
    }
}
