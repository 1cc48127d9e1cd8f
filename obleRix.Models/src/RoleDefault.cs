/*
 * Names the two built-in roles and answers whether a given name is one of them. RoleNames builds a
 * new array of both names on each read. IsDefault compares names exactly, so any difference in
 * case or spelling counts as not built-in.
 */
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// 角色模块的常量集合.
    /// </summary>
    public class RoleDefault
    {
        /// <summary>
        /// 管理员角色名
        /// </summary>
        public const string Administrators = "Administrators";

        /// <summary>
        /// 匿名角色名
        /// </summary>
        public const string Anonimous = "Anonimous";
        
        /// <summary>
        /// 系统自带角色名数组.
        /// </summary>
        public static string[] RoleNames
        {
            get
            {
                List<string> strRoles = new List<string>();
                strRoles.Add(RoleDefault.Administrators);
                strRoles.Add(RoleDefault.Anonimous);
                return strRoles.ToArray();
            }
        }

        /// <summary>
        /// 判断是不是系统自带角色名
        /// </summary>
        /// <param name="roleName"></param>
        /// <returns></returns>
        public static bool IsDefault(string roleName)
        {
            bool result = false;
            // A null name falls to the default case, so IsDefault(null) is false; "administrators"
            // in lower case is also false.
            switch (roleName)
            {
                case RoleDefault.Administrators:
                    result = true;
                    break;
                case RoleDefault.Anonimous:
                    result = true;
                    break;
                default:
                    break;
            }
            return result;
        }
    }
}
