/*
 * Controls of a page addressed by position or by control name, removable by instance or by UMID,
 * and also exposed as a non-generic IList and as cloneable.
 */
using System;
using System.Collections.Generic;
using System.Collections;

namespace PortalBuilder.Model
{
    public interface IPortalControlCollection : IEnumerable<IPortalControl>, IList, ICloneable
    {
        void Add(IPortalControl control);
        void Remove(IPortalControl control);
        void Remove(string umid);
        IPortalControl this[int index] { get; }
        IPortalControl this[string controlName] { get; }
    }
}
