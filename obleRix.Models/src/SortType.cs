using System;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Enum Type for column sort
    /// </summary>
    public enum SortType { Ascending, Descending,Unsorted };
}
