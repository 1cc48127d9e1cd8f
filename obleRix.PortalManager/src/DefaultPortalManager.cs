/*
 * Holds the one portal descriptor that the IDE is editing and routes most edits to its model
 * through this object, so that subscribers hear about each change. Loading, creating or importing
 * a portal replaces or merges the descriptor, registers its portal with the model manager service,
 * loads language strings, and raises PortalUnloaded and PortalLoaded. Edit methods either change
 * the in-memory model (data groups, pages, organization, processes, startup pages) or change rows
 * of the tblUserAccount, tblUserRole, tblRole and tblRolePremision data groups fetched from the
 * model manager service. Most of them then raise a matching event and set IsDirty, which keeps a
 * trailing asterisk on the workspace title in step. Services are looked up from
 * oXPortalServices.Services on every call rather than cached, and most edit methods dereference
 * Portal, so a portal must be loaded before they are used.
 */
using System;

using System.Collections;
using System.Collections.Generic;

using System.Diagnostics;
using System.Drawing;
using System.IO;

using System.ComponentModel;
using System.Windows.Forms;

using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.IDE;
using PortalBuilder.PortalServices;

namespace PortalBuilder.PortalManager
{
	/// <summary>
	/// Implements IPortalManager. Each public event is a custom add/remove wrapper over a private
	/// delegate field of the same name prefixed with "on", and raising methods check that field for
	/// null first.
	/// </summary>
	public class DefaultPortalManager : IPortalManager
	{
		/// <summary>
		/// Null while no portal is loaded. It is set by both LoadPortal overloads and cleared only
		/// by UnloadCurrentPortal.
		/// </summary>
		private PortalDescriptor m_PortalDescriptor;
		/// <summary>
		/// Path of the loaded descriptor file. UnloadCurrentPortal does not reset it, so after an
		/// unload it still holds the previous path.
		/// </summary>
		private string  m_PortalDescriptorFile = string.Empty;
		/// <summary>
		/// Backing field for IsDirty. Write it only through the property so that the workspace
		/// title marker stays in step.
		/// </summary>
		bool m_IsDirty = false;

		public DefaultPortalManager()
		{
		}
		#region IPortalManager Members

		/// <summary>
		/// Returns null instead of throwing when no descriptor is loaded. UnloadCurrentPortal
		/// relies on this to detect the no-portal case.
		/// </summary>
		public PortalBuilder.Model.CPortal Portal
		{
			get{
				if(m_PortalDescriptor == null)
					return null;
				return m_PortalDescriptor.Portal;
			}
		}

		public PortalDescriptor PortalDescriptor
		{
			get{
				return m_PortalDescriptor;
			}
		}

		public string PortalDescriptorFile
		{
			get{
				return m_PortalDescriptorFile;
			}
		}

		/// <summary>
		/// Companion folder beside the descriptor, named after the file without its extension and
		/// ending in a backslash. For example, C:\Repo\Shop.xml gives C:\Repo\Shop\; the import
		/// code appends "Images\\" and "Designer\\" to this folder.
		/// </summary>
		public string PortalDirectory
		{
			get{
				return Path.GetDirectoryName(PortalDescriptorFile) + "\\" + Path.GetFileNameWithoutExtension(PortalDescriptorFile) + "\\";
			}
		}

		/// <summary>
		/// Unloads first, so a missing file leaves no portal loaded at all and returns false. On
		/// success the descriptor and path are stored before any service call, because
		/// OnPortalLoaded reads PortalDescriptor.Name for the window title.
		/// </summary>
		public bool LoadPortal(string portalDescriptionPath )
		{
			UnloadCurrentPortal();
			if (!File.Exists(portalDescriptionPath))
				return false;
			
			m_PortalDescriptor = LoadPortalDescriptor(portalDescriptionPath);
			m_PortalDescriptorFile = portalDescriptionPath;

			IPortalRepositoryService repService = (IPortalRepositoryService)oXPortalServices.Services.GetService(typeof(IPortalRepositoryService));
			ILanguageManager langManager = (ILanguageManager)oXPortalServices.Services.GetService(typeof(ILanguageManager));
			// "Language" is appended with no separator, so PortalRepositoryPath must already end
			// with one for this to name a subfolder of the repository.
			langManager.LoadLanguages(  repService.PortalRepositoryPath + "Language");
			
			IPortalModelManagerService portalMan = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			// The model manager is given the new portal before PortalLoaded is raised, so handlers
			// that query the service see the new model.
			portalMan.SetPortal(m_PortalDescriptor.Portal);
			OnPortalLoaded();
			return true;
		}

		/// <summary>
		/// Merges another saved portal into the loaded one instead of replacing it. Returns false
		/// when the file is missing or either side has no Portal; the current descriptor must be
		/// non-null, because its Portal is read directly. Apart from data groups, the collections
		/// are appended as they are.
		/// </summary>
		public bool ImportPortal(string portalDescriptionPath)
		{
			if(!File.Exists(portalDescriptionPath))
				return false;
			PortalDescriptor newPortalDescriptor = LoadPortalDescriptor(portalDescriptionPath);
			if(newPortalDescriptor.Portal == null)
				return false;
			if(m_PortalDescriptor.Portal == null)
				return false;
			// The imported portal's resource folder is named from the descriptor's Name, not from
			// its file name. For example, D:\In\x.xml whose Name is Shop gives D:\In\Shop\.
			string importPortalDirectory = Path.GetDirectoryName(portalDescriptionPath) + "\\" + newPortalDescriptor.Name + "\\";
			// merge the portals together
			foreach(IDataGroup dg in newPortalDescriptor.Portal.DataModel.DataGroups)
			{
				// Data groups whose names are in PortalDataModel.DefaultDataGroupsList are
				// skipped, because the loaded portal already carries its own copies of those
				// groups.
				if(!PortalDataModel.DefaultDataGroupsList.Contains(dg.Name))
					m_PortalDescriptor.Portal.DataModel.DataGroups.Add(dg);
			}
			foreach(IDataViewGroup dgv in newPortalDescriptor.Portal.DataModel.DataViewGroups)
			{
				m_PortalDescriptor.Portal.DataModel.DataViewGroups.Add(dgv);
			}
			foreach(IRelationShip rel in newPortalDescriptor.Portal.DataModel.RelationShips)
			{
				m_PortalDescriptor.Portal.DataModel.RelationShips.Add(rel);
			}
			// naviagtion
			newPortalDescriptor.Portal.NavigationModel.RootNode.Navigation = m_PortalDescriptor.Portal.NavigationModel;
			newPortalDescriptor.Portal.NavigationModel. RootNode.Page = m_PortalDescriptor.Portal.NavigationModel.RootNode.Page;
			newPortalDescriptor.Portal.NavigationModel.RootNode.ParentNode = m_PortalDescriptor.Portal.NavigationModel.RootNode.ParentNode;
			// The imported root node was re-pointed above at the current navigation model, page
			// and parent. Its child nodes are now appended under the current root.
			foreach(INavigationNode node in newPortalDescriptor.Portal.NavigationModel.RootNode.Nodes)
				m_PortalDescriptor.Portal.NavigationModel.RootNode.Nodes.Add(node);
			// The root-node permissions are reached through casts. If either root node does not
			// implement IRequestPermissions2 or IRequestPermissions, the cast throws
			// InvalidCastException partway through the merge.
			foreach (IRequestPermissionItem item in ((IRequestPermissions2)newPortalDescriptor.Portal.NavigationModel.RootNode).PermissionItems)
				((IRequestPermissions2)m_PortalDescriptor.Portal.NavigationModel.RootNode).PermissionItems.Add(item);
			foreach (int permissionid in ((IRequestPermissions)newPortalDescriptor.Portal.NavigationModel.RootNode).Permissions)
				((IRequestPermissions)m_PortalDescriptor.Portal.NavigationModel.RootNode).Permissions.Add(permissionid);

			foreach(IPortalPage page in newPortalDescriptor.Portal.PageControlModel.Pages)
				m_PortalDescriptor.Portal.PageControlModel.Pages.Add(page);
			
			foreach (IPortalProcess pro in newPortalDescriptor.Portal.ProcessModel.ProcessCollection)
				m_PortalDescriptor.Portal.ProcessModel.ProcessCollection.Add(pro);

			// copy files
			// images folder
			CopyWholeDirectory(importPortalDirectory + "Images\\", this.PortalDirectory + "Images\\");
			// Folders are copied without overwriting, so files that the current portal already has
			// keep their contents (see CopyAll).
			CopyWholeDirectory(importPortalDirectory + "Designer\\", this.PortalDirectory + "Designer\\");
			
			// language string
			ILanguageManager importLanguageManager = new PortalBuilder.Base.Baseservices.LanguageManager();
			// A separate LanguageManager instance reads the imported strings, so the service's
			// manager keeps the current portal's languages while the two are compared.
			importLanguageManager.LoadLanguages(importPortalDirectory + "Language\\");
			ILanguageManager portalLanguageManager = (ILanguageManager)oXPortalServices.Services.GetService(typeof(ILanguageManager));
			foreach(Language lang in importLanguageManager.Languages)
			{
				// Languages are matched by Name with a linear search. A language missing from the
				// current portal is added without a bitmap, and the imported strings are then
				// passed to AddStrings for every language, whether it already existed or not.
				bool havelan = false;
				foreach(Language lang2 in portalLanguageManager.Languages)
				{
					if(lang2.Name == lang.Name)
					{
						havelan = true;
						break;
					}
				}
				if(!havelan)
					portalLanguageManager.AddLanguage(lang, null);
				portalLanguageManager.AddStrings(lang, importLanguageManager.GetLangStrings(lang), true);
			}

			// OnPortalUnload only resets the title and raises PortalUnloaded; it does not clear
			// the descriptor. The pair lets subscribers drop and rebuild their views of the
			// now-merged portal.
			OnPortalUnload();
			OnPortalLoaded();
			return true;
		}

		/// <summary>
		/// Creates a new portal from a descriptor built in memory rather than from a file. It
		/// unloads the current portal and writes the descriptor to the path straight away. It then
		/// ensures the repository Language folder exists, loads it, adds English if no language is
		/// present, and adds a startup page if the portal has no pages.
		/// </summary>
		public bool LoadPortal( PortalDescriptor portalDescriptor, string portalDescriptionPath )
		{
			UnloadCurrentPortal();
			m_PortalDescriptor = portalDescriptor;
			m_PortalDescriptorFile = portalDescriptionPath;
			// The descriptor is written before the default language and startup page are added
			// below.
			PortalBuilder.IDE.oXPortalSaver.Saver.Save(portalDescriptor, portalDescriptionPath);
			IPortalRepositoryService repService = (IPortalRepositoryService)oXPortalServices.Services.GetService(typeof(IPortalRepositoryService));
			// check if the repository is there
			
			if(!Directory.Exists(repService.PortalRepositoryPath + "Language"))
				Directory.CreateDirectory(repService.PortalRepositoryPath + "Language");
			ILanguageManager langManager = (ILanguageManager)oXPortalServices.Services.GetService(typeof(ILanguageManager));
			langManager.LoadLanguages(  repService.PortalRepositoryPath + "Language");
			// this is a new Portal, add default language
			AddDefaultLanguage(langManager);
			// add default pages
			AddDefaultPages(m_PortalDescriptor.Portal);
			// inform the service of the new descriptor
			IPortalModelManagerService portalMan = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			// As in the file-based overload, the model manager is updated before PortalLoaded is
			// raised.
			portalMan.SetPortal(m_PortalDescriptor.Portal);
			OnPortalLoaded();
			return true;
		}

		/// <summary>
		/// Private delegate field behind the public PortalLoaded event; OnPortalLoaded raises it.
		/// </summary>
		event EventHandler onPortalLoaded;
		public event EventHandler PortalLoaded
		{
			add
			{
				onPortalLoaded += value;
			}
			remove
			{
				onPortalLoaded -= value;
			}
		}

		/// <summary>
		/// Raised by OnPortalUnload, both from UnloadCurrentPortal and at the end of ImportPortal.
		/// </summary>
		event EventHandler onPortalUnloaded;
		public event EventHandler PortalUnloaded
		{
			add
			{
				onPortalUnloaded += value; 
			}
			remove
			{
				onPortalUnloaded -= value;
			}
		}
		#endregion

		#region Data columns
		event DataColumnDelegate onDGColumnAdded;
		public event DataColumnDelegate DGColumnAdded
		{
			add
			{
				onDGColumnAdded += value; 
			}
			remove
			{
				onDGColumnAdded -= value;
			}
		}

		event DataColumnDelegate onDGColumnRemoved;
		public event DataColumnDelegate DGColumnRemoved
		{
			add
			{
				onDGColumnRemoved += value; 
			}
			remove
			{
				onDGColumnRemoved -= value;
			}
		}

		event DataColumnDelegate onDGColumnChanged;
		public event DataColumnDelegate DGColumnChanged
		{
			add
			{
				onDGColumnChanged += value; 
			}
			remove
			{
				onDGColumnChanged -= value;
			}
		}

		/// <summary>
		/// Adds the column to the given group, then raises DGColumnAdded. Column methods raise
		/// events only and leave IsDirty unchanged.
		/// </summary>
		public void AddDGColumn(IDataGroup dg, IDGColumn column)
		{
			dg.DGColumns.Add(column);
			if(this.onDGColumnAdded != null)
				onDGColumnAdded(column);
		}

		/// <summary>
		/// The owning group is taken from the column's DataGroup, so the column must still be
		/// attached to a group when this is called.
		/// </summary>
		public void RemoveDGColumn(IDGColumn column)
		{
			IDataGroup dg = column.DataGroup;
			dg.DGColumns.Remove(column);
			if(this.onDGColumnRemoved!= null)
				onDGColumnRemoved(column);
		}

		/// <summary>
		/// Only notifies. The caller has already changed the column.
		/// </summary>
		public void DGColumnChange(IDGColumn column)
		{
			if(this.onDGColumnChanged != null)
				onDGColumnChanged(column);
		}
		#endregion

		#region data groups

		event DataGroupDelegate onDataGroupAdded;
		public event DataGroupDelegate DataGroupAdded
		{
			add
			{
				onDataGroupAdded += value;
			}
			remove
			{
				onDataGroupAdded -= value;
			}
		}

		event DataGroupDelegate onDataGroupRemoved;
		public event DataGroupDelegate DataGroupRemoved
		{
			add
			{
				onDataGroupRemoved += value;
			}
			remove
			{
				onDataGroupRemoved -= value;
			}
		}

		event DataGroupDelegate onDataGroupChanged;
		public event DataGroupDelegate DataGroupChanged
		{
			add
			{
				onDataGroupChanged += value;
			}
			remove
			{
				onDataGroupChanged -= value;
			}
		}

		/// <summary>
		/// Requires a loaded portal, because Portal is dereferenced directly. Subscribers are
		/// notified before the dirty flag and title change.
		/// </summary>
		public void AddDataGroup(IDataGroup dataGroup)
		{
			this.Portal.DataModel.DataGroups.Add(dataGroup);
			if(onDataGroupAdded != null) onDataGroupAdded(dataGroup);
			IsDirty = true;
		}

		public void RemoveDataGroup(IDataGroup dataGroup)
		{
			this.Portal.DataModel.DataGroups.Remove(dataGroup);
			if(onDataGroupRemoved != null) onDataGroupRemoved(dataGroup);
			IsDirty = true;
		}

		/// <summary>
		/// Notification only; the caller has changed the group. Unlike PageChange, this also marks
		/// the portal dirty.
		/// </summary>
		public void DataGroupChange(IDataGroup dataGroup)
		{
			if(onDataGroupChanged != null) onDataGroupChanged(dataGroup);
			IsDirty = true;
		}
		#endregion

		#region Portal page delegates
		event PortalPageDelegate onPageAdded;
		public event PortalPageDelegate PageAdded
		{
			add{
				onPageAdded+= value;
			}
			remove{
				onPageAdded -= value;
			}
		}

		event PortalPageDelegate onPageRemoved;
		public event PortalPageDelegate PageRemoved
		{
			add{
				onPageRemoved += value;
			}
			remove{
				onPageRemoved -= value;
			}
		}

		event PortalPageDelegate onPageChanged;
		public event PortalPageDelegate PageChanged
		{
			add{
				onPageChanged += value;
			}
			remove{
				onPageChanged -= value;
			}
		}

		/// <summary>
		/// Adds to the page control model, raises PageAdded and marks the portal dirty.
		/// </summary>
		public void AddPage(IPortalPage portalPage)
		{
			this.Portal.PageControlModel.Pages.Add(portalPage);
			if(onPageAdded != null) onPageAdded(portalPage);
			IsDirty = true;
		}

		public void RemovePage(IPortalPage portalPage)
		{
			this.Portal.PageControlModel.Pages.Remove(portalPage);
			if(onPageRemoved != null) onPageRemoved(portalPage);
			IsDirty = true;
		}

		/// <summary>
		/// Raises PageChanged only; IsDirty is not touched here.
		/// </summary>
		public void PageChange(IPortalPage portalPage)
		{
			if(onPageChanged != null)
				onPageChanged(portalPage);
		}
		#endregion
		
		#region User Account
		/// <summary>
		/// Builds fresh UserAccount objects from each row of tblUserAccount, and returns an empty
		/// collection when the group lookup fails. Every column is read through ToString, so a null
		/// cell value throws NullReferenceException. Enabled goes through Convert.ToBoolean on that
		/// text, so "True" or "False" parse and any other text throws FormatException.
		/// </summary>
		public IUserAccountCollection GetUserAccounts()
		{
			IUserAccountCollection accounts = new UserAccountCollection();
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup dg = null;
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblUserAccount");
			if(portalRet.Sucess)
			{
				dg = portalRet.Object;
				foreach(IDGRow row in dg.Rows)
				{
					IDGRowItem name_item = row.Item("Name");
					IDGRowItem desc_item = row.Item("Description");
					IDGRowItem enable_item = row.Item("Enabled");
					IDGRowItem pwd_item = row.Item("Password");
					IDGRowItem userid_item = row.Item("UserID");
					IDGRowItem fullname_item = row.Item("FullName");
					IDGRowItem email_item = row.Item("email");
					IUserAccount account = new UserAccount();
					account.UserID = userid_item.Value.ToString();
					account.Name = name_item.Value.ToString();
					account.Description = desc_item.Value.ToString();
					account.Active = System.Convert.ToBoolean(enable_item.Value.ToString());
					// The stored password value is passed through Encrypt.EncryptString before it
					// is put on the account object.
					account.Password = Encrypt.EncryptString(pwd_item.Value.ToString());
					account.FullName = fullname_item.Value.ToString();
					account.Email = email_item.Value.ToString();
					accounts.Add(account);
				}
			}
			return accounts;
		}

		/// <summary>
		/// Appends one tblUserAccount row built from the account. The password is stored after
		/// Encrypt.EncryptString. When the group lookup fails, nothing happens: no row, no
		/// AccountAdded event and no dirty flag.
		/// </summary>
		public void UserAdd(IUserAccount userAccount)
		{
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup dg = null;
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblUserAccount");
			if(portalRet.Sucess)
			{
				dg = portalRet.Object;
				IDGRow newRow = dg.NewRow();
				IDGRowItem name_item = newRow.Item("Name");
				name_item.Value = userAccount.Name;
				IDGRowItem userID_item = newRow.Item("UserID");
				userID_item.Value = userAccount.UserID;
				IDGRowItem pwd_item = newRow.Item("Password");
				pwd_item.Value = Encrypt.EncryptString(userAccount.Password);
				IDGRowItem desc_item = newRow.Item("Description");
				desc_item.Value = userAccount.Description;
				IDGRowItem enabled_item = newRow.Item("Enabled");
				enabled_item.Value = userAccount.Active;
				IDGRowItem fullname_item = newRow.Item("FullName");
				fullname_item.Value = userAccount.FullName;
				IDGRowItem email_item = newRow.Item("email");
				email_item.Value = userAccount.Email;
				dg.Rows.Add(newRow);
				if(onAccountAdded != null)
					onAccountAdded(userAccount);
				IsDirty = true;
			}
		}

		/// <summary>
		/// Finds the first row whose UserID text equals the account's UserID and overwrites every
		/// column from the account, including UserID with the same value. IsDirty is set only when
		/// a row matched, and no event is raised.
		/// </summary>
		public void UserUpdate(IUserAccount userAccount)
		{
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup dg = null;
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblUserAccount");
			if(portalRet.Sucess)
			{
				dg = portalRet.Object;
				foreach(IDGRow row in dg.Rows)
				{
					IDGRowItem name_item = row.Item("Name");
					IDGRowItem userID_item = row.Item("UserID");
					if(userAccount.UserID == userID_item.Value.ToString())
					{
						IDGRowItem pwd_item = row.Item("Password");
						IDGRowItem desc_item = row.Item("Description");
						IDGRowItem enabled_item = row.Item("Enabled");
						IDGRowItem fullname_item = row.Item("FullName");
						IDGRowItem email_item = row.Item("email");
						name_item.Value = userAccount.Name;
						userID_item.Value = userAccount.UserID;
						pwd_item.Value = Encrypt.EncryptString(userAccount.Password);
						desc_item.Value = userAccount.Description;
						enabled_item.Value = userAccount.Active;
						fullname_item.Value = userAccount.FullName;
						email_item.Value = userAccount.Email;
						IsDirty = true;
						break;
					}
				}
			}
		}

		/// <summary>
		/// For each tblUserRole row of this user, adds every role from GetRoles whose ID matches
		/// RoleID. IDs are compared as text, so role ID 3 and a RoleID cell holding 3 both become
		/// "3". The work grows with the number of rows times the number of roles, and a failed
		/// lookup gives an empty collection.
		/// </summary>
		public IRoleCollection UserRoles(IUserAccount userAccount)
		{
			IRoleCollection currentUserRoles = new RoleCollection();
			IRoleCollection allRoles = GetRoles();
			
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup dg = null;
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblUserRole");
			if(portalRet.Sucess)
			{
				dg = portalRet.Object;
				foreach(IDGRow row in dg.Rows)
				{
					IDGRowItem userid_item = row.Item("UserID");
					IDGRowItem roleid_item =row.Item("RoleID");
					if(userid_item.Value.ToString() == userAccount.UserID)
					{
						foreach(IRole role in allRoles)
						{
							if(role.ID.ToString() == roleid_item.Value.ToString())
								currentUserRoles.Add(role);
						}
					}
				}
			}
			return currentUserRoles;
		}

		/// <summary>
		/// Replace semantics: the user's existing role rows are removed first, then one tblUserRole
		/// row is added per role. An empty collection leaves the user with no roles but still marks
		/// the portal dirty. RemoveAllRolesOfAUser throws when tblUserRole is not found, so nothing
		/// is added in that case.
		/// </summary>
		public void AddUserInRoles(IUserAccount account, IRoleCollection accountRoles)
		{
			// remove the assigned roles for the user
			RemoveAllRolesOfAUser(account.UserID);
			
			// add user in the rolesn
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup dg = null;
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblUserRole");
			if(portalRet.Sucess)
			{
				dg = portalRet.Object;
				foreach(IRole role in accountRoles)
				{
					IDGRow newRow = dg.NewRow();
					newRow.SetItemValue("UserID", account.UserID);
					newRow.SetItemValue("RoleID", role.ID);
					dg.Rows.Add(newRow);
				}
				IsDirty = true;
			}
		}
		#region Account Events
		/// <summary>
		/// Raised by UserAdd after the row is added.
		/// </summary>
		event AccountChangeDelegate onAccountAdded;
		public event AccountChangeDelegate AccountAdded
		{
			add
			{
				onAccountAdded += value;
			}
			remove
			{
				onAccountAdded -= value;
			}
		}

		/// <summary>
		/// Raised by DeleteUserAccount only when an account with the given ID was found.
		/// </summary>
		event AccountChangeDelegate onAccountDeleted;
		public event AccountChangeDelegate AccountDeleted
		{
			add
			{
				onAccountDeleted += value;
			}
			remove
			{
				onAccountDeleted -= value;
			}
		}
		#endregion
		#endregion

		#region External data groups
		/// <summary>
		/// Replaces any existing ExternalDataGroups with a new one wrapping the provider, raises
		/// ExternalTablesAdded with it and marks the portal dirty.
		/// </summary>
		public void AddExternalTables(IExternalDataGroupProvider provider)
		{
			ExternalDataGroups dgs = new ExternalDataGroups(provider);
			this.Portal.DataModel.ExternalDataGroups = dgs;
			if(onExternalTablesAdded != null)
				onExternalTablesAdded(dgs);
			IsDirty = true;
		}

		event ExternalDtataGroupsDelegae onExternalTablesAdded;
		public event ExternalDtataGroupsDelegae ExternalTablesAdded
		{
			add
			{
				onExternalTablesAdded+= value;
			}
			remove
			{
				onExternalTablesAdded -= value;
			}
		}

		event EventHandler onExternalTablesChanged;
		public event EventHandler ExternalTablesChanged
		{
			add
			{
				onExternalTablesChanged += value;
			}
			remove
			{
				onExternalTablesChanged -= value;
			}
		}

		/// <summary>
		/// Lets other code announce changes to the external tables. It only raises the event;
		/// IsDirty is not set.
		/// </summary>
		public void FireExternalTablesChanged()
		{
			if(onExternalTablesChanged != null)
				onExternalTablesChanged(this, EventArgs.Empty);
		}
		#endregion

		#region Data View Groups

		/// <summary>
		/// Requires a loaded portal, like the other model edits. Notifies, then marks the portal
		/// dirty.
		/// </summary>
		public void AddDataViewGroup(IDataViewGroup dgView)
		{
			Portal.DataModel.DataViewGroups.Add(dgView);
			if(onDataViewGroupAdded != null)
				onDataViewGroupAdded(dgView);
			IsDirty = true;
		}

		public void RemoveDataViewGroup(IDataViewGroup dgView)
		{
			Portal.DataModel.DataViewGroups.Remove(dgView);
			if(onDataViewGroupRemoved != null)
				onDataViewGroupRemoved(dgView);
			IsDirty = true;
		}


		event DataViewGroupDelegate onDataViewGroupAdded;
		public event DataViewGroupDelegate DataViewGroupAdded
		{
			add{
				onDataViewGroupAdded+= value;
			}
			remove{
				onDataViewGroupAdded -= value;
			}
		}

		event DataViewGroupDelegate onDataViewGroupRemoved;
		public event DataViewGroupDelegate DataViewGroupRemoved
		{
			add{
				onDataViewGroupRemoved += value;
			}
			remove{
				onDataViewGroupRemoved -= value;
			}
		}

		#endregion


		#region Private Functions
		/// <summary>
		/// Returns at once when Portal is null, which covers both having no descriptor and having a
		/// descriptor with no portal. The model manager and languages are cleared before
		/// PortalUnloaded is raised, and the descriptor is nulled only afterwards, so unload
		/// handlers can still read the old descriptor. IsDirty = false strips the asterisk from the
		/// reset title.
		/// </summary>
		private void UnloadCurrentPortal()
		{
			if(this.Portal == null)
				return;
			
			// set default Portal
			IPortalModelManagerService portalMan = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			portalMan.SetPortal(null);

			ILanguageManager langManager = (ILanguageManager)oXPortalServices.Services.GetService(typeof(ILanguageManager));
			langManager.Languages.Clear();

			ILanguageService langService = (ILanguageService)oXPortalServices.Services.GetService(typeof(ILanguageService));
			langService.Load("");
			OnPortalUnload();
			m_PortalDescriptor = null;
			IsDirty = false;
		}

		/// <summary>
		/// Both LoadPortal and ImportPortal read descriptors through this single call to the saver.
		/// </summary>
		private PortalDescriptor LoadPortalDescriptor(string file)
		{
			return PortalBuilder.IDE.oXPortalSaver.Saver.Load(file, true);
		}
		
		/// <summary>
		/// The WorkSpace null check lets this run before the workspace window exists.
		/// </summary>
		private void OnPortalUnload()
		{
			if(oXWorkSpace.WorkSpace != null)
				oXWorkSpace.WorkSpace.Title = "Portal Buider";
			if(onPortalUnloaded != null)
				onPortalUnloaded(this, EventArgs.Empty);
		}

		/// <summary>
		/// PortalDescriptor must be set before this is called, because its Name is read. For
		/// example, Name "Shop" gives the title "Portal Builder - Shop".
		/// </summary>
		private void OnPortalLoaded()
		{
			if(oXWorkSpace.WorkSpace != null)
				oXWorkSpace.WorkSpace.Title = "Portal Builder - " + PortalDescriptor.Name;
			if(onPortalLoaded != null)
				onPortalLoaded(this, EventArgs.Empty);
		}

		/// <summary>
		/// Nothing is copied when the source folder does not exist; the call creates it and
		/// returns.
		/// </summary>
		private void CopyWholeDirectory(string sourceDirectory, string destDirectory)
		{
			if (!Directory.Exists(sourceDirectory)) 
			{
				Directory.CreateDirectory(sourceDirectory);
				return;
			}
			DirectoryInfo source = new DirectoryInfo(sourceDirectory);
			DirectoryInfo target = new DirectoryInfo(destDirectory);
			CopyAll(source, target);
		}

		/// <summary>
		/// Recursive copy. Files already present in the target are skipped, so an import never
		/// overwrites the loaded portal's files. CreateSubdirectory returns the folder whether or
		/// not it already exists, so merging into an existing tree works.
		/// </summary>
		private void CopyAll(DirectoryInfo source, DirectoryInfo target)
		{
			// Check if the target directory exists, if not, create it.
			if (Directory.Exists(target.FullName) == false) 
			{
				Directory.CreateDirectory(target.FullName);
			}
			// Copy each file into it's new directory.
			foreach (FileInfo fi in source.GetFiles()) 
			{
				string destFileName = System.IO.Path.Combine (target.ToString(), fi.Name);
				// do not copy file for existing files
				if(File.Exists(destFileName))
					continue;
				fi.CopyTo(System.IO.Path.Combine(target.ToString(), fi.Name), false);
			}
			// Copy each subdirectory using recursion.
			foreach (DirectoryInfo diSourceSubDir in source.GetDirectories()) 
			{
				DirectoryInfo nextTargetSubDir = target.CreateSubdirectory(diSourceSubDir.Name);
				CopyAll(diSourceSubDir, nextTargetSubDir);
			}
		}
		
		/// <summary>
		/// Acts only when the manager has no languages, or a null list. It adds English with the
		/// Windows-1252 code page and a bitmap taken from this assembly's resources, then its base
		/// strings. "STR_LOGIN" and "STR_Login" do not clash, because a default Hashtable compares
		/// keys case-sensitively.
		/// </summary>
		private void AddDefaultLanguage(ILanguageManager langManager)
		{
			if(langManager.Languages == null || langManager.Languages.Count == 0)
			{
				// create english
				Language defLang = new Language("English", "Windows-1252", 1252, "ENG", 1033);
				Bitmap bm = PortalBuilder.IDE.IDEHelper.GetImageFromResources("English.bmp", this.GetType().Assembly);
				langManager.AddLanguage(defLang, bm);
				
				// add default string values
				// fill in designer strings
				Hashtable defStrings = new Hashtable();
				// add login logout and home page, used in the footer
				defStrings.Add("STR_LOGIN", "Login");
				defStrings.Add("STR_LOGOUT", "Logout");
				defStrings.Add("STR_Home_Page", "Home");
				defStrings.Add("STR_ACCESS_DENY_MESSAGE", "Access deny");
				
				// otherstrings
				defStrings.Add("STR_Password", "Password");
				defStrings.Add("STR_User_Name", "User");
				defStrings.Add("STR_Login", "Login");
				defStrings.Add("STR_UPLOAD","Upload");
				defStrings.Add("STR_ROW_ACTIONS","Row Actions");
				langManager.AddStrings(defLang, defStrings, false);

			}			
		}

		/// <summary>
		/// Runs only for a portal that has a page control model and no pages. It creates a page
		/// named PortalStartupPage, gives it a fresh id from IGUIDService, adds it and makes it the
		/// portal startup page.
		/// </summary>
		private void AddDefaultPages(PortalBuilder.Model.CPortal portal)
		{
			if(portal != null && portal.PageControlModel != null && portal.PageControlModel.Pages.Count == 0)
			{
				// add portal startup page
				PortalPage portalstartpage = new PortalPage();
				portalstartpage.ModelName = "PortalStartupPage";
				portalstartpage.PageName = "PortalStartupPage";
				IGUIDService guidService = (IGUIDService)oXPortalServices.Services.GetService(typeof(IGUIDService));
				portalstartpage.UMID = guidService.GetGUID();
				portal.PageControlModel.Pages.Add(portalstartpage);
				
				// set as startup page
				portal.PageControlModel.PortalStartupPage = portalstartpage;

			}
		}

		
		#endregion
		
		#region Organization Unit
		/// <summary>
		/// A unit whose Parent is set goes into that parent's Units list. Otherwise it goes into
		/// the top-level OrganizationUnits list. Remove uses the same rule, so Parent must not
		/// change between the add and the remove.
		/// </summary>
		public void AddOrganizationUnit(IOrganizationUnit Unit)
		{
			if(Unit.Parent != null)
				Unit.Parent.Units.Add(Unit);
			else
				Portal.OrganizationModel.OrganizationUnits.Add(Unit);
			if(onOrganizationUnitAdded != null)
				onOrganizationUnitAdded(Unit);
			IsDirty = true;
		}

		/// <summary>
		/// Removes the unit from the same container that AddOrganizationUnit chose, then raises
		/// OrganizationUnitRemoved and marks the portal dirty.
		/// </summary>
		public void RemoveOrganizationUnit(IOrganizationUnit Unit)
		{
			if(Unit.Parent != null)
			{
				Unit.Parent.Units.Remove(Unit);
			}
			else
			{
				Portal.OrganizationModel.OrganizationUnits.Remove(Unit);
			}
			if(onRemoveOrganizationUnit != null)
				onRemoveOrganizationUnit(Unit);
			IsDirty = true;
		}

		/// <summary>
		/// Adds the person to the organization model, raises PersonAdded and marks the portal
		/// dirty.
		/// </summary>
		public void AddPerson(IPerson Person)
		{
			Portal.OrganizationModel.Persons.Add(Person);
			if(onPersonAdded != null)
				onPersonAdded(Person);
			IsDirty = true;
		}

		/// <summary>
		/// Does nothing unless the person is in the model. Otherwise it removes the person, then
		/// strips the person's UserAccountID from unit membership before raising PersonRemoved.
		/// </summary>
		public void RemovePerson(IPerson Person)
		{
			if(Portal.OrganizationModel.Persons.Contains(Person))
			{
				Portal.OrganizationModel.Persons.Remove(Person);
				RemovePersonsFromUnits(Person.UserAccountID);
				if(onRemovePerson != null)
					onRemovePerson(Person);
				IsDirty = true;
			}
		}

		/// <summary>
		/// Units store a person's UserAccountID, not the person object, so membership follows the
		/// account ID.
		/// </summary>
		public void AddPersonInOrganizationUnit(IPerson Person, IOrganizationUnit Unit)
		{
			Unit.PersonIds.Add(Person.UserAccountID);
			if(onAddPersonInOrganizationUnit != null)
				onAddPersonInOrganizationUnit(Unit, Person);
			IsDirty = true;
		}

		/// <summary>
		/// Does nothing when the unit does not list this person's UserAccountID. No event is raised
		/// and the dirty flag is left as it is.
		/// </summary>
		public void RemovePersonFromOrganizationUnit(IPerson Person, IOrganizationUnit Unit)
		{
			if(Unit.PersonIds.Contains(Person.UserAccountID))
			{
				Unit.PersonIds.Remove(Person.UserAccountID);
				if(onRemovePersonFromOrganizationUnit != null)
					onRemovePersonFromOrganizationUnit(Unit, Person);
				IsDirty = true;
			}
		}

		event OrganizationUnitDelegate onOrganizationUnitAdded;
		public event OrganizationUnitDelegate OrganizationUnitAdded
		{
			add
			{
				onOrganizationUnitAdded += value;
			}
			remove
			{
				onOrganizationUnitAdded -= value;
			}
		}

		event OrganizationUnitDelegate onRemoveOrganizationUnit;
		public event OrganizationUnitDelegate OrganizationUnitRemoved
		{
			add
			{
				onRemoveOrganizationUnit += value;
			}
			remove
			{
				onRemoveOrganizationUnit -= value;
			}
		}

		event PersonDelegate onPersonAdded;
		public event PersonDelegate PersonAdded
		{
			add
			{
				onPersonAdded += value;
			}
			remove
			{
				onPersonAdded -= value;
			}
		}

		event PersonDelegate onRemovePerson;
		public event PersonDelegate PersonRemoved
		{
			add
			{
				onRemovePerson += value;
			}
			remove
			{
				onRemovePerson -= value;
			}
		}

		event UnitInPersonDelegate onAddPersonInOrganizationUnit;
		public event UnitInPersonDelegate PersonInUnitAdded
		{
			add
			{
				onAddPersonInOrganizationUnit += value;
			}
			remove
			{
				onAddPersonInOrganizationUnit -= value;
			}
		}

		event UnitInPersonDelegate onRemovePersonFromOrganizationUnit;
		public event UnitInPersonDelegate PersonInUnitRemoved
		{
			add
			{
				onRemovePersonFromOrganizationUnit += value;
			}
			remove
			{
				onRemovePersonFromOrganizationUnit -= value;
			}
		}
        #endregion

		#region Delete User Account
		/// <summary>
		/// The int ID is matched against the account's UserID, after int.Parse, and against the
		/// person's UserAccountID. The account row and its role rows go first, then the person and
		/// their unit links, and AccountDeleted is raised last. IsDirty is set even when neither
		/// was found.
		/// </summary>
		public void DeleteUserAccount(int ID)
		{
			// remove from user account table
			IUserAccount acc = GetAccountByID(ID);
			if(acc != null)
			{
				RemoveUserFromList(acc.UserID);
			}
			// remove the user from all OrganizationUnits
			IPerson person = GetPersonByID(ID);
			if(person != null)
			{
				RemovePerson(person);
			}
			if(acc != null)
			{
				if(onAccountDeleted != null)
					onAccountDeleted(acc);
			}
			IsDirty = true;
		}

		/// <summary>
		/// Removes the first tblUserAccount row with this UserID, plus the user's tblUserRole rows.
		/// The loop stops right after the removal, so the rows collection is not enumerated again
		/// after it changes. A failed lookup rethrows the service's exception.
		/// </summary>
		private void RemoveUserFromList(string UserID)
		{
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblUserAccount");
			if(portalRet.Sucess)
			{
				IDataGroup dg = portalRet.Object;
				foreach(IDGRow row in dg.Rows)
				{
					IDGRowItem userID_item = row.Item("UserID");
					if(userID_item.Value.ToString() == UserID)
					{
						dg.Rows.Remove(row);
						// delete all the roles
						RemoveAllRolesOfAUser(UserID);
						break;
					}
				}
			}
			else
				throw portalRet.Exception;
		}

		/// <summary>
		/// Matching rows are collected first and removed in a second pass, because removing inside
		/// the foreach over dg.Rows would change the collection while it is being enumerated. A
		/// failed lookup rethrows the service's exception.
		/// </summary>
		private void RemoveAllRolesOfAUser(string UserID)
		{
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup dg = null;
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblUserRole");
			if(portalRet.Sucess)
			{
				dg = portalRet.Object;
				IDGRowCollection rowsToDelete = new DGRowCollection();
				foreach(IDGRow row in dg.Rows)
				{
					IDGRowItem userid_item = row.Item("UserID");
					if(userid_item.Value.ToString() == UserID)
					{
						rowsToDelete.Add(row);
					}
				}
				// clear up all
				foreach (IDGRow row in rowsToDelete)
					dg.Rows.Remove(row);
			}
			else
				throw portalRet.Exception;
		}
		#endregion

		#region helper functions External from portal manager
		// get portal user account by user ID
		private IUserAccount GetAccountByID(int ID)
		{
			// Accounts come from the global oXPortalManager.Manager rather than from this
			// instance. A UserID that is not numeric makes int.Parse throw FormatException.
			IUserAccountCollection users = IDE.oXPortalManager.Manager.GetUserAccounts();
			foreach(IUserAccount user in users)
			{
				if(int.Parse(user.UserID) == ID)
				{
					return user;
				}
			}
			return null;
		}

		// get a person by user id
		private IPerson GetPersonByID(int PersonID)
		{
			// Reads the portal through the model manager service rather than this.Portal. It
			// returns null when the service is missing, the call fails or no person matches.
			IPortalModelManagerService portalMan = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			if(portalMan != null)
			{
				ServiceReturn<CPortal> portalRet = portalMan.GetPortal();
				if(portalRet.Sucess && portalRet.Object != null)
				{
					foreach(IPerson person in portalRet.Object.OrganizationModel.Persons)
					{
						if(person.UserAccountID == PersonID)
						{
							return person;
						}
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Walks only the units listed directly in OrganizationUnits and removes the ID from each
		/// unit's PersonIds.
		/// </summary>
		private void RemovePersonsFromUnits(int ID)
		{
			foreach(IOrganizationUnit Unit in Portal.OrganizationModel.OrganizationUnits)
			{
				// remove the user from all OrganizationUnits
				if(Unit.PersonIds.Contains(ID))
				{
					Unit.PersonIds.Remove(ID);
				}
			}
		}
		#endregion

		#region Roles
		/// <summary>
		/// Appends a tblRole row for the role and raises RoleAdded. When the lookup fails, nothing
		/// happens.
		/// </summary>
		public void AddRole(IRole Role)
		{
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup dg = null;
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblRole");
			if(portalRet.Sucess)
			{
				dg = portalRet.Object;
				IDGRow newRow = dg.NewRow();
				IDGRowItem name_item = newRow.Item("Name");
				name_item.Value = Role.Name;
				IDGRowItem ID_item = newRow.Item("ID");
				ID_item.Value = Role.ID;
				IDGRowItem enabled_item = newRow.Item("Enabled");
				enabled_item.Value = Role.Active;
				IDGRowItem desc_item = newRow.Item("Description");
				desc_item.Value = Role.Description;
				dg.Rows.Add(newRow);
				if(onRoleAdded != null)
					onRoleAdded(Role);
				IsDirty = true;
			}
		}

		/// <summary>
		/// IDs are unboxed with (int), so an ID cell holding another type throws
		/// InvalidCastException. Removing the role row also removes its tblUserRole and
		/// tblRolePremision rows, and the loop stops at once because dg.Rows has changed.
		/// RoleDeleted and IsDirty follow even when no row matched.
		/// </summary>
		public void DeleteRole(IRole Role)
		{
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblRole");
			if(portalRet.Sucess)
			{
				IDataGroup dg = portalRet.Object;
				foreach(IDGRow row in dg.Rows)
				{
					IDGRowItem ID_item = row.Item("ID");
					if((int)ID_item.Value == Role.ID)
					{
						dg.Rows.Remove(row);
						RemoveAllUsersFromRole(Role.ID);
						RemoveAllPermissionsFromRole(Role.ID);
						break;
					}
				}
				if(onRoleDeleted != null)
					onRoleDeleted(Role);
				IsDirty = true;
			}
			else
				throw portalRet.Exception;
		}

		/// <summary>
		/// Overwrites the first tblRole row with a matching ID. IsDirty is set whether or not a row
		/// matched, and no event is raised.
		/// </summary>
		public void UpdateRole(IRole Role)
		{
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblRole");
			if(portalRet.Sucess)
			{
				IDataGroup dg = portalRet.Object;
				foreach(IDGRow row in dg.Rows)
				{
					IDGRowItem ID_item = row.Item("ID");
					if((int)ID_item.Value == Role.ID)
					{
						IDGRowItem name_item = row.Item("Name");
						IDGRowItem desc_item = row.Item("Description");
						IDGRowItem enabled_item = row.Item("Enabled");
						name_item.Value = Role.Name;
						ID_item.Value = Role.ID;
						desc_item.Value = Role.Description;
						enabled_item.Value = Role.Active;
						break;
					}
				}
				IsDirty = true;
			}
			else
				throw portalRet.Exception;
		}

		/// <summary>
		/// Same two-pass removal as RemoveAllRolesOfAUser, matching RoleID by unboxing it to int.
		/// </summary>
		private void RemoveAllUsersFromRole(int RoleID)
		{
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup dg = null;
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblUserRole");
			if(portalRet.Sucess)
			{
				dg = portalRet.Object;
				IDGRowCollection rowsToDelete = new DGRowCollection();
				foreach(IDGRow row in dg.Rows)
				{
					IDGRowItem roleid_item = row.Item("RoleID");
					if((int)roleid_item.Value == RoleID)
					{
						rowsToDelete.Add(row);
					}
				}
				// clear up all
				foreach (IDGRow row in rowsToDelete)
					dg.Rows.Remove(row);
			}
			else
				throw portalRet.Exception;
		}

		/// <summary>
		/// Two-pass removal of the role's rows from the tblRolePremision group. RoleID cells must
		/// hold boxed ints.
		/// </summary>
		private void RemoveAllPermissionsFromRole(int RoleID)
		{
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup dg = null;
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblRolePremision");
			if(portalRet.Sucess)
			{
				dg = portalRet.Object;
				IDGRowCollection rowsToDelete = new DGRowCollection();
				foreach(IDGRow row in dg.Rows)
				{
					IDGRowItem roleid_item = row.Item("RoleID");
					if((int)roleid_item.Value == RoleID)
					{
						rowsToDelete.Add(row);
					}
				}
				// clear up all
				foreach (IDGRow row in rowsToDelete)
					dg.Rows.Remove(row);
			}
			else
				throw portalRet.Exception;
		}

		/// <summary>
		/// Builds new Role objects from tblRole, or an empty collection when the lookup fails.
		/// Enabled goes through Convert.ToBoolean(object), so a stored bool passes straight
		/// through, while ID must be a boxed int or the cast throws.
		/// </summary>
		public IRoleCollection GetRoles()
		{
			IRoleCollection Roles = new RoleCollection();
			IPortalModelManagerService modelService = (IPortalModelManagerService)oXPortalServices.Services.GetService(typeof(IPortalModelManagerService));
			IDataGroup dg = null;
			ServiceReturn<IDataGroup> portalRet = modelService.GetDataGroup("tblRole");
			if(portalRet.Sucess)
			{
				dg = portalRet.Object;
				foreach(IDGRow row in dg.Rows)
				{
					IDGRowItem name_item = row.Item("Name");
					IDGRowItem desc_item = row.Item("Description");
					IDGRowItem enabled_item = row.Item("Enabled");
					IDGRowItem id_item = row.Item("ID");
					IRole Role = new Role();
					Role.Active = System.Convert.ToBoolean(enabled_item.Value);
					Role.Description = desc_item.Value.ToString();
					Role.ID = (int)id_item.Value;
					Role.Name = name_item.Value.ToString();
					Roles.Add(Role);
				}
			}
			return Roles;
		}

		event RoleChangeDelegate onRoleAdded;
		public event RoleChangeDelegate RoleAdded
		{
			add
			{
				onRoleAdded += value;
			}
			remove
			{
				onRoleAdded -= value;
			}
		}

		event RoleChangeDelegate onRoleDeleted;
		public event RoleChangeDelegate RoleDeleted
		{
			add
			{
				onRoleDeleted += value;
			}
			remove
			{
				onRoleDeleted -= value;
			}
		}
		#endregion

		#region Portal startup page
		/// <summary>
		/// The page is cast to PortalPage, so any other IPortalPage implementation throws
		/// InvalidCastException. Subscribers receive the new page and the previous one.
		/// </summary>
		public void SetStartupPage(IPortalPage Page)
		{
			PortalPage oldStartupPage = Portal.PageControlModel.PortalStartupPage;
			Portal.PageControlModel.PortalStartupPage = (PortalPage)Page;
			if(onPortalStartupPageChanged != null)
				onPortalStartupPageChanged(Page, oldStartupPage);
			IsDirty = true;
		}

		/// <summary>
		/// Role startup pages live in the RoleStartupPage dictionary keyed by role ID. A null page
		/// removes the role's entry, if there is one, and raises RoleStartupPageChanged with the
		/// removed page and false. A role with no entry gets one added and the event is raised with
		/// the new page and true. IsDirty is set in every case.
		/// </summary>
		public void SetRoleStartupPage(IPortalPage Page, int RoleID)
		{
			if(Page != null)
			{
				if(Portal.PageControlModel.RoleStartupPage.ContainsKey(RoleID))
				{
					PortalPage oldpage = Portal.PageControlModel.RoleStartupPage[RoleID];
					Portal.PageControlModel.RoleStartupPage[RoleID] = (PortalPage)Page;

					if(onRoleStartupPageChanged != null)
						onRoleStartupPageChanged(oldpage, RoleID, false);
				}
				else
					Portal.PageControlModel.RoleStartupPage.Add(RoleID, (PortalPage)Page);
				{
					if(onRoleStartupPageChanged != null)
						onRoleStartupPageChanged(Page, RoleID, true);
				}
			}
			else
			{
				if(Portal.PageControlModel.RoleStartupPage.ContainsKey(RoleID))
				{
					PortalPage oldpage = Portal.PageControlModel.RoleStartupPage[RoleID];
					Portal.PageControlModel.RoleStartupPage.Remove(RoleID);
					if(onRoleStartupPageChanged != null)
						onRoleStartupPageChanged(oldpage, RoleID, false);
				}
			}
			IsDirty = true;
		}

		event PortalStartupPageDelegate onPortalStartupPageChanged;
		public event PortalStartupPageDelegate PortalStartupPageChanged
		{
			add
			{
				onPortalStartupPageChanged += value;
			}
			remove
			{
				onPortalStartupPageChanged -= value;
			}
		}

		event PortalRoleStartupPageDelegate onRoleStartupPageChanged;
		public event PortalRoleStartupPageDelegate RoleStartupPageChanged
		{
			add
			{
				onRoleStartupPageChanged += value;
			}
			remove
			{
				onRoleStartupPageChanged -= value;
			}
		}
		#endregion

		#region Process delegates
		/// <summary>
		/// Setting true appends one asterisk to the workspace title unless it already ends with
		/// one. For example, "Portal Builder - Shop" becomes "Portal Builder - Shop*" and stays so
		/// on a second set. Setting false trims every trailing asterisk.
		/// </summary>
		public bool IsDirty 
		{ 
			set 
			{ 
				m_IsDirty = value; 
				if(m_IsDirty)
				{
					string currentTitle = IDE.oXWorkSpace.WorkSpace.Title;
					if(!currentTitle.EndsWith("*"))
						currentTitle += "*";
					IDE.oXWorkSpace.WorkSpace.Title = currentTitle;
				}
				else
				{
					string currentTitle = IDE.oXWorkSpace.WorkSpace.Title;
					currentTitle = currentTitle.TrimEnd(new char[]{'*'});
					IDE.oXWorkSpace.WorkSpace.Title = currentTitle;
				}
			}  
			get { return m_IsDirty; }
		}

		/// <summary>
		/// Does nothing unless the process is in the model. Otherwise it removes the process, then
		/// deletes each of its nodes' transitions through DeleteTransition, so TransitionDeleted
		/// fires once per transition.
		/// </summary>
		public void RemoveProcess(IPortalProcess Process)
		{
			if(Portal.ProcessModel.ProcessCollection.Contains(Process))
			{
				Portal.ProcessModel.ProcessCollection.Remove(Process);
				RemoveTransitionsFromNode(Process.Nodes);
				IsDirty = true;
			}
		}

		/// <summary>
		/// Each node's transitions are copied into a list first, because DeleteTransition removes
		/// them from the collection that would otherwise be enumerated.
		/// </summary>
		private void RemoveTransitionsFromNode(IProcessNodeCollection NodeCollection)
		{
			foreach(IProcessNode ProcessNode in NodeCollection)
			{
				List<INodeTransition> Transitions = new List<INodeTransition>();
				foreach(INodeTransition Trans in ProcessNode.TransitionCollection)
				{
					Transitions.Add(Trans);
				}

				foreach(INodeTransition Trans in Transitions)
					DeleteTransition(Trans, ProcessNode);
			}
		}

		/// <summary>
		/// Does nothing unless the node owns the transition. Its actions release their resources
		/// before it is removed, and TransitionDeleted is raised last. This method does not set
		/// IsDirty.
		/// </summary>
		public void DeleteTransition(INodeTransition Transition, IProcessNode Node)
		{
			if(Node.TransitionCollection.Contains(Transition))
			{
				ClearActions(Transition);
				Node.TransitionCollection.Remove(Transition);
				if(onTransitionDeleted != null)
					onTransitionDeleted(Transition, Node);
			}
		}

		private void ClearActions(INodeTransition Transition)
		{
			// Calls CleanUpResources on every action of the transition.
			foreach(IAction Action in Transition.Actions)
			{
				Action.CleanUpResources();
			}
		}

		// node
		event NodeTransitionDelegate onTransitionDeleted;
		public event NodeTransitionDelegate TransitionDeleted
		{
			add
			{
				onTransitionDeleted += value;
			}
			remove
			{
				onTransitionDeleted -= value;
			}
		}
		#endregion
	}
}
