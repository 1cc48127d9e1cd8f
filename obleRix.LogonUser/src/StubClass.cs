/*
 * Reads and changes local accounts through the WinNT directory provider, binding each call either
 * to the machine's own entry or to one named account under it. The two GetDirectoryObject
 * overloads build those bindings, and every public method starts from one of them. The listing
 * methods either filter the machine's children by schema class or call an account's Groups or
 * Members method, then copy Name, FullName and Description into plain WinUser or WinGroup objects.
 * The creation methods add a child entry, set its properties and commit it, while the two checks
 * reuse the listings and compare names. No state is shared between calls, since each one binds
 * afresh.
 */
using System;
using System.Collections.Generic;
using System.DirectoryServices;
using System.Collections;
namespace ZalmeDor
{
    /// <summary>
    /// Holds a group's name and description copied from a directory entry; it keeps no link back to
    /// the directory, so editing it changes nothing on the machine.
    /// </summary>
    public class WinGroup
    {
        public WinGroup()
        {
        }
        ~WinGroup()
        {
        }
        /// <summary>
        /// Starts as an empty string rather than null, so a WinGroup that was never filled still
        /// returns empty text.
        /// </summary>
        private string m_Name = "";
        public string Name
        {
            get { return m_Name; }
            set { m_Name = value; }

        }
        private string m_Description = "";
        public string Description
        {
            get { return m_Description; }
            set { m_Description = value; }

        }
    }
    /// <summary>
    /// Holds a copy of one account's name, full name and description; like WinGroup it is detached
    /// from the directory entry it was read from.
    /// </summary>
    public class WinUser
    {
        public WinUser()
        {
        }
        ~WinUser()
        {
        }
        private string m_UserName = "";
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }
        private string m_FullName = "";
        public string FullName
        {
            get { return m_FullName; }
            set { m_FullName = value; }
        }
        private string m_Description = "";
        public string Description { get { return m_Description; } set { m_Description = value; } }
        /// <summary>
        /// Converting a WinUser to text, for example when it is shown or concatenated, yields only
        /// the user name and drops the full name and description.
        /// </summary>
        public override string ToString()
        {
            return this.UserName;
        }
    }
    /// <summary>
    /// All working members are static and no instance fields exist, so constructing this class adds
    /// nothing.
    /// </summary>
    public class WinNTUtility
    {
        /// <summary>
        /// Every path built here starts with this prefix followed by the local machine name.
        /// </summary>
        internal const string WinNTProvider = "WinNT://";
        internal const string UserSchemaClassName = "User";
        internal const string NameSchemaName = "Name";
        internal const string FullNameSchemaName = "FullName";
        //For descovering other Schema properties Please 
        //go through this link
        //http://msdn.microsoft.com/library/default.asp?url=/library/en-us/adsi/adsi/winnt_adsi_provider.asp

        internal const string SetPasswordMethodName = "SetPassword";
        internal const string GroupSchemaClassName = "Group";
        /// <summary>
        /// Read only by AddGroup, which writes a fixed value into this property.
        /// </summary>
        internal const string GroupTypeSchemaName = "groupType";
        internal const string DescriptionSchemaName = "Description";

        public WinNTUtility()
        {
        }
        ~WinNTUtility()
        {
        }

        /// <summary>
        /// Overloaded method for providing the "Name" of the machine referred
        /// </summary>
        /// <returns>DirectoryEntry object pinned to WinNT Provider</returns>
        internal static DirectoryEntry GetDirectoryObject()
        {

            DirectoryEntry directoryObject = new
            DirectoryEntry(WinNTProvider + Environment.MachineName);

            return directoryObject;
        }

        /// <summary>
        /// Overloaded method for providing the "Name" of the machine referred
        /// </summary>
        /// <param name="userName">Name of the user for which the DirectoryEntry has to be pinned</param>
        /// <returns>DirectoryEntry object pinned to WinNT Provider</returns>
        internal static DirectoryEntry GetDirectoryObject(string userName)
        {

            DirectoryEntry directoryObject = new
            DirectoryEntry(WinNTProvider + Environment.MachineName + "/" + userName);

            return directoryObject;
        }

        /// <summary>
        /// Method used for discovering all of the users of the referenced machine
        /// </summary>
        /// <returns>List of WinUser Objects</returns>
        public static IEnumerable<WinUser> GetUsers()
        {
            // As an iterator, this method binds nothing until the caller starts enumerating, so
            // directory errors surface during the foreach, not at the call.
            DirectoryEntry directoryObject = GetDirectoryObject();
            foreach (DirectoryEntry child in directoryObject.Children)
            {
                // The machine's children hold more than users, so only entries whose schema class
                // is exactly "User" are copied.
                if (child.SchemaClassName == UserSchemaClassName)
                {
                    WinUser user = new WinUser();
                    // The name is read with ToString, so a child with no name raises
                    // NullReferenceException and ends the enumeration; a missing full name or
                    // description reads as empty.
                    user.UserName = child.Properties[NameSchemaName].Value.ToString();
                    user.FullName = Convert.ToString(child.Properties[FullNameSchemaName].Value);
                    user.Description = Convert.ToString(child.Properties[DescriptionSchemaName].Value);
                    yield return user;
                }
            }
        }
        /// <summary>
        /// Method used for discovering all of the groups of the referenced machine
        /// </summary>
        /// <returns>List of WinGroup Objects</returns>
        public static IEnumerable<WinGroup> GetGroups()
        {
            DirectoryEntry directoryObject = GetDirectoryObject();
            foreach (DirectoryEntry child in directoryObject.Children)
            {
                // Same walk as GetUsers, but keeps only entries of class "Group" and reads no
                // FullName.
                if (child.SchemaClassName == GroupSchemaClassName)
                {
                    WinGroup group = new WinGroup();
                    group.Name = child.Properties[NameSchemaName].Value.ToString();
                    group.Description = Convert.ToString(child.Properties[DescriptionSchemaName].Value);
                    yield return group;
                }
            }
        }
        /// <summary>
        /// Method used for discovering all of the user groups of the given user
        /// </summary>
        /// <returns>List of WinGroup Objects</returns>
        public static IEnumerable<WinGroup> GetUserGroups(string userName)
        {
            // Binds to the user's own entry, whose Groups method lists the groups that contain the
            // account.
            DirectoryEntry directoryObject = GetDirectoryObject(userName);
            //Using reflection to make a dynamic method calling
            object userGroups = directoryObject.Invoke("Groups", new object[] { });

            // Results are gathered into a list before returning, so unlike GetUsers and GetGroups
            // any failure appears when this method is called.
            List<WinGroup> ret = new List<WinGroup>();
            //Iterating over each group of the user in WinNT provider
            foreach (object member in (IEnumerable)directoryObject.Invoke("Groups", new object[] { }))
            {
                // Groups yields raw COM objects; wrapping each in a DirectoryEntry is what lets
                // its properties be read by name.
                DirectoryEntry memberdir = new DirectoryEntry(member);
                WinGroup group = new WinGroup();
                group.Name = memberdir.Properties[NameSchemaName].Value.ToString();
                group.Description = Convert.ToString(memberdir.Properties[DescriptionSchemaName].Value);
                ret.Add(group);
            }
            return ret;
        }
        /// <summary>
        /// Method used for adding a user to the referenced machine
        /// </summary>
        /// <param name="userName">user credential to add</param>
        /// <param name="password">user password credentian to add</param>
        /// <param name="fullName">full name credential to add</param>
        /// <param name="description">description of the user credentionals </param>
        /// <returns></returns>
        public static bool AddUser(string userName, string password, string fullName, string description)
        {
            // The catch rethrows whatever it receives, so the method either returns true or
            // throws; it never returns false.
            try
            {
                //Gets a machine pinned object
                DirectoryEntry directoryObject = GetDirectoryObject();

                // The entry added to this collection exists only in memory; the full name,
                // description and password are staged on it before the single CommitChanges saves
                // the account.
                DirectoryEntries entries = directoryObject.Children;

                //Adds a user to the directory entity
                DirectoryEntry user = entries.Add(userName, UserSchemaClassName);

                //Assigns the FullName of the user credentials
                user.Properties[FullNameSchemaName].Add(fullName);

                //Assigns the description of the user credentials
                user.Properties[DescriptionSchemaName].Add(description);

                //Invokes SetPassword method and sets password credential
                object ret = user.Invoke(SetPasswordMethodName, new object[] { password });

                //Commits the changes to the Directory 
                user.CommitChanges();
                return true;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Method used for adding a group to the referenced machine
        /// </summary>
        /// <param name="groupName">Name of the Group</param>
        /// <param name="description">Description of the group</param>
        /// <returns>success of operation</returns>
        public static bool AddGroup(string groupName, string description)
        {
            try
            {

                //Gets a machine pinned object
                DirectoryEntry directoryObject = GetDirectoryObject();

                DirectoryEntries entries = directoryObject.Children;

                DirectoryEntry group = entries.Add(groupName, GroupSchemaClassName);
                // The group type and the description are both staged on the new entry and saved
                // together by the one CommitChanges call that follows.
                group.Properties[GroupTypeSchemaName].Add(4);
                group.Properties[DescriptionSchemaName].Add(description);
                group.CommitChanges();
                return true;
            }

            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Method used for adding new member to an existing group of the machine
        /// </summary>
        /// <param name="userName">Name of user to add into the group</param>
        /// <param name="groupName">Target group to which user to be added</param>
        /// <returns>success of operation</returns>
        public static bool AddUserInGroup(string userName, string groupName)
        {
            try
            {
                //Binds to the Group 
                DirectoryEntry directoryObject = GetDirectoryObject(groupName);

                //Binds to the User
                DirectoryEntry user = GetDirectoryObject(userName);

                //Invokes the Add method for inserting user to the group.
                directoryObject.Invoke("Add", new object[] { user.Path });

                //Commits the changes to the directory.
                directoryObject.CommitChanges();

                return true;
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        /// <summary>
        /// Gets a list of users in the group
        /// </summary>
        /// <param name="groupName">Group Name for getting the list</param>
        /// <returns>List of WinUser Objects</returns>
        public static IEnumerable<WinUser> GetUserInGroup(string groupName)
        {
            // The group is bound with the same overload used for users, since both paths have the
            // form machine/name.
            DirectoryEntry directoryObject = GetDirectoryObject(groupName);

            List<WinUser> ret = new List<WinUser>();
            // Members yields COM objects that are wrapped and read one by one, as in
            // GetUserGroups, and the results are collected eagerly.
            foreach (object member in (IEnumerable)directoryObject.Invoke("Members", new object[] { }))
            {
                DirectoryEntry memberdir = new DirectoryEntry(member);
                WinUser user = new WinUser();
                user.UserName = memberdir.Properties[NameSchemaName].Value.ToString();
                user.Description = Convert.ToString(memberdir.Properties[DescriptionSchemaName].Value);
                // FullName is read for every member; a member whose FullName has no value gets an
                // empty full name.
                user.FullName = Convert.ToString(memberdir.Properties[FullNameSchemaName].Value);
                ret.Add(user);
            }
            return ret;
        }

        /// <summary>
        /// Checks whether a given user is memeber of the specified group
        /// </summary>
        /// <param name="userName"></param>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public static bool IsMemberInGroup(string userName, string groupName)
        {
            bool exsits = false;
            try
            {
                // The comparison ignores case, as Windows account names do: asking about
                // "administrators" matches the group listed as "Administrators".
                foreach (WinGroup group in GetUserGroups(userName))
                {

                    if (string.Equals(group.Name, groupName, StringComparison.OrdinalIgnoreCase))
                    {
                        exsits = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors from binding or from reading group properties are passed on to the caller
                // unchanged in type.
                throw ex;
            }

            return exsits;
        }

        /// <summary>
        /// Checks whether a given group exsists in the machine
        /// </summary>
        /// <param name="groupName"></param>
        /// <returns></returns>
        public static bool IsGroupExsist(string groupName)
        {
            bool exsits = false;
            try
            {
                // This re-reads the machine's children on every call. The break stops the
                // iterator, so groups after the match are never read.
                foreach (WinGroup group in GetGroups())
                {

                    if (string.Equals(group.Name, groupName, StringComparison.OrdinalIgnoreCase))
                    {
                        exsits = true;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                // The try covers the whole enumeration, because GetGroups only runs as the foreach
                // advances.
                throw ex;
            }

            return exsits;
        }
    }
}
