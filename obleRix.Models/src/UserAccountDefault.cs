/*
 * Names the two built-in user accounts and answers whether a given name is one of them, as
 * RoleDefault does for roles. The comparison is exact.
 */
namespace PortalBuilder.Model
{
    public class UserAccountDefault
    {
        public const string Administrator = "Administrator";

        public const string Anonymous = "Anonymous";

        public static bool IsDefault(string userName)
        {
            return userName == Administrator || userName == Anonymous;
        }
    }
}
