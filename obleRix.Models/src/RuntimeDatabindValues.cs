/*
 * The runtime values a bound control or a criterion may take instead of a literal: placeholders
 * in braces that the portal runtime resolves for the signed-in user (RuntimeValues), or a grid
 * row's column written as {ControlID.Column}.
 */
namespace PortalBuilder.Model
{
    public static class RuntimeDatabindValues
    {
        public static object[] DefaultValues()
        {
            return new object[] { "{UserAccount}", "{UserAccountID}", "{SystemDate}", "{AutoID}", "{UserRole}",
                "{Person.email}", "{Person.FirstName}", "{Person.FirstNameLastName}", "{Person.LastName}",
                "{Person.Title}", "{Person.OrganizationUnit}", "{Person.OrganizationUnitID}",
                "{Organization.Name}", "{Organization.Address}" };
        }

        public static bool IsRuntimeValue(string value)
        {
            return value != null && value.StartsWith("{") && value.EndsWith("}");
        }
    }
}
