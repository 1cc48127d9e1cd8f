using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The token a logged-in user holds until it expires.
    /// </summary>
    public interface ISecurityToken
    {
        int ID { get; set; }
        string Token { get; set; }
        string UserID { get; set; }
        string UserName { get; set; }
        DateTime DateCreate { get; set; }
        DateTime DateExpire { get; set; }
    }
}
