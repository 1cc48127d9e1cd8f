/*
 * Lists persons and finds one either by full name through the shared name lookup or by user
 * account ID.
 */
using System;
using System.Collections.Generic;

namespace PortalBuilder.Model
{
    /// <summary>
    /// The persons of an organization.
    /// </summary>
    [Serializable]
    public class PersonCollection : ModelCollection<IPerson>, IPersonCollection
    {
        public PersonCollection()
        {
        }

        protected override string NameOf(IPerson item)
        {
            return item.FullName;
        }

        public IPerson GetPersonById(int personID)
        {
            // Scans in order and compares UserAccountID with the argument. Returns the first
            // match, or null if none matches.
            foreach (IPerson person in this)
                if (person.UserAccountID == personID)
                    return person;
            return null;
        }
    }
}
