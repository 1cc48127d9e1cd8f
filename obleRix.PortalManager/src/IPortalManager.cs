/*
 * Declares the contract for a portal manager. It holds the loaded portal model and its descriptor,
 * loads or imports a portal from a descriptor path, and offers add, remove and change operations.
 * These cover pages, data groups and their columns, user accounts, roles, external tables, data
 * view groups, organization units, persons and process transitions. Most operations are paired
 * with an event that carries the affected model object, so subscribers can follow edits. The
 * delegates before the interface fix the argument shapes those events pass.
 */
using System;

namespace PortalBuilder.PortalManager
{
    public delegate void PortalPageDelegate(PortalBuilder.Model.IPortalPage portalPage);
    /// <summary>
    /// Carries both the new and the previous startup page, so a handler can update its view of the
    /// old page as well as the new one.
    /// </summary>
    public delegate void PortalStartupPageDelegate(PortalBuilder.Model.IPortalPage NewStartupPage, PortalBuilder.Model.IPortalPage OldStartupPage);
    /// <summary>
    /// The flag tells handlers whether the page is or is no longer the startup page for the role
    /// with the given ID, so one signature covers both cases.
    /// </summary>
    public delegate void PortalRoleStartupPageDelegate(PortalBuilder.Model.IPortalPage Page,int RoleID,bool IsStartup);
    public delegate void OrganizationUnitDelegate(PortalBuilder.Model.IOrganizationUnit Unit);
    /// <summary>
    /// Passes the node alongside the transition, matching DeleteTransition, so handlers know which
    /// node the deleted transition belonged to.
    /// </summary>
    public delegate void NodeTransitionDelegate(PortalBuilder.Model.INodeTransition Transition, PortalBuilder.Model.IProcessNode Node);
    public delegate void PersonDelegate(PortalBuilder.Model.IPerson Person);
    /// <summary>
    /// Argument order here is unit then person, the reverse of AddPersonInOrganizationUnit and
    /// RemovePersonFromOrganizationUnit, which take person then unit.
    /// </summary>
    public delegate void UnitInPersonDelegate(PortalBuilder.Model.IOrganizationUnit Unit, PortalBuilder.Model.IPerson Person);
    public delegate void RoleChangeDelegate(PortalBuilder.Model.IRole Role);
    public delegate void AccountChangeDelegate(PortalBuilder.Model.IUserAccount Account);
    public delegate void DataColumnDelegate(PortalBuilder.Model.IDGColumn Column);
    public delegate void DataGroupDelegate(PortalBuilder.Model.IDataGroup DataGroup);
    public delegate void DataViewGroupDelegate(PortalBuilder.Model.IDataViewGroup DataViewGroup);
    public delegate void ExternalDtataGroupsDelegae(PortalBuilder.Model.ExternalDataGroups ExternalDataGroups);

    public interface IPortalManager
    {
        PortalBuilder.Model.CPortal Portal { get; }
        PortalBuilder.Model.PortalDescriptor PortalDescriptor { get; }
		
		string PortalDescriptorFile { get;}
        string PortalDirectory { get; }

		/// <summary>
		/// Reports the outcome only through the boolean result; the loaded model is read afterwards
		/// from Portal and PortalDescriptor.
		/// </summary>
		bool LoadPortal(string portalDescriptionPath);
        /// <summary>
        /// Overload for callers that already hold a descriptor object and pass its path alongside
        /// it.
        /// </summary>
        bool LoadPortal(PortalBuilder.Model.PortalDescriptor portalDescriptor, string portalDescriptionPath);
        event EventHandler PortalLoaded;
        event EventHandler PortalUnloaded;
       
	    // Portal import
        bool ImportPortal(string portalDescritpionPath);

        /// <summary>
        /// Takes the owning data group explicitly, while RemoveDGColumn and DGColumnChange take
        /// only the column.
        /// </summary>
        void AddDGColumn(PortalBuilder.Model.IDataGroup dg, PortalBuilder.Model.IDGColumn column);
        void RemoveDGColumn(PortalBuilder.Model.IDGColumn column);
        void DGColumnChange(PortalBuilder.Model.IDGColumn column);
        event DataColumnDelegate DGColumnAdded;
        event DataColumnDelegate DGColumnRemoved;
        event DataColumnDelegate DGColumnChanged;

        void AddDataGroup(PortalBuilder.Model.IDataGroup dataGroup);
        void RemoveDataGroup(PortalBuilder.Model.IDataGroup dataGroup);
        void DataGroupChange(PortalBuilder.Model.IDataGroup dataGroup);
        event DataGroupDelegate DataGroupAdded;
        event DataGroupDelegate DataGroupRemoved;
        event DataGroupDelegate DataGroupChanged;

        void AddPage(PortalBuilder.Model.IPortalPage portalPage);
        void RemovePage(PortalBuilder.Model.IPortalPage portalPage);
        /// <summary>
        /// PageChange, DataGroupChange and DGColumnChange take the edited object itself and each
        /// has a matching Changed event.
        /// </summary>
        void PageChange(PortalBuilder.Model.IPortalPage portalPage);
        void SetStartupPage(PortalBuilder.Model.IPortalPage Page);
        /// <summary>
        /// Roles are identified here by integer ID rather than by IRole, unlike the role members
        /// below.
        /// </summary>
        void SetRoleStartupPage(PortalBuilder.Model.IPortalPage Page, int RoleID);
        event PortalPageDelegate PageAdded;
        event PortalPageDelegate PageRemoved;
        event PortalPageDelegate PageChanged;
        event PortalStartupPageDelegate PortalStartupPageChanged;
        event PortalRoleStartupPageDelegate RoleStartupPageChanged;

        PortalBuilder.Model.IUserAccountCollection GetUserAccounts();
        /// <summary>
        /// Accounts are added and updated by object but deleted by integer ID through
        /// DeleteUserAccount; UserUpdate has no matching event.
        /// </summary>
        void UserAdd(PortalBuilder.Model.IUserAccount userAccount);
        void UserUpdate(PortalBuilder.Model.IUserAccount userAccount);
        PortalBuilder.Model.IRoleCollection UserRoles(PortalBuilder.Model.IUserAccount userAccount);
        void AddUserInRoles(PortalBuilder.Model.IUserAccount account, PortalBuilder.Model.IRoleCollection accountRoles);
        event AccountChangeDelegate AccountAdded;
        event AccountChangeDelegate AccountDeleted;

        PortalBuilder.Model.IRoleCollection GetRoles();
        void AddRole(PortalBuilder.Model.IRole Role);
        void DeleteRole(PortalBuilder.Model.IRole Role);
        void UpdateRole(PortalBuilder.Model.IRole Role);
        event RoleChangeDelegate RoleAdded;
        event RoleChangeDelegate RoleDeleted;

        void AddExternalTables(PortalBuilder.Model.IExternalDataGroupProvider provider);
        /// <summary>
        /// Exposed so callers can raise ExternalTablesChanged, which carries no payload, unlike
        /// ExternalTablesAdded.
        /// </summary>
        void FireExternalTablesChanged();
        event ExternalDtataGroupsDelegae ExternalTablesAdded;
        event EventHandler ExternalTablesChanged;

        void AddDataViewGroup(PortalBuilder.Model.IDataViewGroup dgView);
        void RemoveDataViewGroup(PortalBuilder.Model.IDataViewGroup dgView);
        event DataViewGroupDelegate DataViewGroupAdded;
        event DataViewGroupDelegate DataViewGroupRemoved;
        void AddOrganizationUnit(PortalBuilder.Model.IOrganizationUnit Unit);
        void RemoveOrganizationUnit(PortalBuilder.Model.IOrganizationUnit Unit);
        void AddPerson(PortalBuilder.Model.IPerson Person);
        void RemovePerson(PortalBuilder.Model.IPerson Person);
        void AddPersonInOrganizationUnit(PortalBuilder.Model.IPerson Person, PortalBuilder.Model.IOrganizationUnit Unit);
        void RemovePersonFromOrganizationUnit(PortalBuilder.Model.IPerson Person, PortalBuilder.Model.IOrganizationUnit Unit);
        event OrganizationUnitDelegate OrganizationUnitAdded;
        event OrganizationUnitDelegate OrganizationUnitRemoved;
        event PersonDelegate PersonAdded;
        event PersonDelegate PersonRemoved;
        event UnitInPersonDelegate PersonInUnitAdded;
        event UnitInPersonDelegate PersonInUnitRemoved;
        /// <summary>
        /// Identifies the account by integer ID rather than by IUserAccount, unlike the other
        /// account members.
        /// </summary>
        void DeleteUserAccount(int ID);

        //ProcessEditor Stuffs
        bool IsDirty { get; set; }
        /// <summary>
        /// RemoveProcess has no paired event, whereas DeleteTransition is paired with
        /// TransitionDeleted.
        /// </summary>
        void RemoveProcess(PortalBuilder.Model.IPortalProcess Process);
        void DeleteTransition(PortalBuilder.Model.INodeTransition Transition, PortalBuilder.Model.IProcessNode Node);
        event NodeTransitionDelegate TransitionDeleted;
        
    }
}
