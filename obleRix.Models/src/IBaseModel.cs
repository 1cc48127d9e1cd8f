/*
 * Root of every model: a model name, a UMID that serves as the lookup key in collections such as
 * PortalPageCollection, a read-only type string, and cloning.
 */
using System;

namespace PortalBuilder.Model
{
    public interface IBaseModel : ICloneable
    {
        string ModelName
        {
            set;
            get;
        }

        string UMID
        {
            set;
            get;
        }

        string Type { get; }
    }
}
