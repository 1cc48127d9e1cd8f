using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Enum Type for Info sub frame .
    /// </summary>
    public enum SubFrameInfoType { None, OrganizationName, Address, Description, Website, Email, Phone, Fax, PortalName, User, Date, PageName };
}
