using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// Base of the model collections: the items in the order they were added, found by position
    /// or by name. The name lookup returns the first match, or null.
    /// </summary>
    [Serializable]
    public abstract class ModelCollection<T> : List<T>, IDisposable where T : class
    {
        protected ModelCollection()
        {
        }

        protected abstract string NameOf(T item);

        public T this[string name]
        {
            get
            {
                foreach (T item in this)
                    if (NameOf(item) == name)
                        return item;
                return null;
            }
        }

        public new void Remove(T item)
        {
            base.Remove(item);
        }

        public void Dispose()
        {
            Clear();
        }
    }
}
