/*
 * Pairs a permission ID with a list of role IDs stored as integers. The role list is created once
 * and exposed without a setter, so callers add and remove IDs in place, and nothing stops the same
 * ID from appearing twice.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    public class CRequestPermissionItem:IRequestPermissionItem
    {
       
        int m_PermissionID = 0;

        List<int>  m_Roles = new List<int>();

        public CRequestPermissionItem()
        {
        }

        #region IRequestPermissionItem 成员

        public int PermissionID
        {
            get
            {
                return m_PermissionID;
            }
            set
            {
                m_PermissionID = value;
            }
        }

        public List<int> Roles
        {
            get { return m_Roles; }
        }

        #endregion
        #region ICloneable 成员

        public object Clone()
        {
            CRequestPermissionItem result = this.MemberwiseClone() as CRequestPermissionItem;
            result.m_Roles = new List<int>(m_Roles);

            return result;
        }

        #endregion
    }
}
