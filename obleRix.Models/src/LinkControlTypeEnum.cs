using System;
namespace PortalBuilder.Model
{
    /// <summary>
    /// Enum to presented link control type
    /// </summary>
    public enum LinkControlTypeEnum {PortalPage,URL}
}
