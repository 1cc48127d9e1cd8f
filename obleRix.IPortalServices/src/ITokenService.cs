/*
 * Contract for creating, checking and classifying security tokens, with every result wrapped in
 * ServiceReturn. CreateToken ties a token to a user id and an account. ValidToken checks the raw
 * token string, while IsAnonymousToken takes the token object.
 */
using System;
using System.Linq;
using PortalBuilder.Base;
using PortalBuilder.Model;

namespace PortalBuilder.PortalServices
{
    /// <summary>
    /// Token Service used to manager token in the WEB server
    /// </summary>
    public interface ITokenService
    {
        /// <summary>
        /// Creates the token.
        /// create a new token from portal server
        /// </summary>
        /// <param name="userID">The user ID.</param>
        /// <param name="account">The account.</param>
        /// <returns></returns>
        ServiceReturn<ISecurityToken> CreateToken(int userID, string account);

        /// <summary>
        /// Valids the token.
        /// valid the token in database
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns></returns>
        ServiceReturn<bool> ValidToken(String token);

        /// <summary>
        /// Produces a token without any user id or account, the kind IsAnonymousToken is meant to
        /// recognize.
        /// </summary>
        ServiceReturn<ISecurityToken> AnonymousToken();

        /// <summary>
        /// Determines whether [is anonymous token] [the specified token].
        /// </summary>
        /// <param name="token">The token.</param>
        /// <returns></returns>
        ServiceReturn<bool> IsAnonymousToken(ISecurityToken token);

    }
}
