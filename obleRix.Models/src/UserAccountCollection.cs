using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The portal's user accounts, found by account name.
    /// </summary>
    [Serializable]
    public class UserAccountCollection : ModelCollection<IUserAccount>, IUserAccountCollection
    {
        public UserAccountCollection()
        {
        }

        protected override string NameOf(IUserAccount item)
        {
            return item.Name;
        }
    }
}
