/*
 * Implements the data source view behind PBDataSource. Selects read a DataTable for the owner's
 * data group and criteria through the DB data model provider, and deletes go through the same
 * provider. Inserts redirect to the owner's insert page, and updates go through the account
 * provider. Each operation raises a cancellable before event carrying PBDataSourceCommandEventArgs
 * and runs the work. It then raises an after event in a finally block before rethrowing any
 * captured exception. Capability flags come from view-state settings, and SelectItem keeps a
 * single row in session state.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using PortalBuilder.PortalServices;
using PortalBuilder.DatabaseProvider;
using PortalBuilder.Model;
using PortalBuilder.Base;
using PortalBuilder.Proxy;

namespace PortalBuilder.ASP
{
    #region  PBDataSourceView 

    /// <summary>
    /// Keeps its own StateBag because DataSourceView is not a control and has no view state of its
    /// own.
    /// </summary>
    public class PBDataSourceView : DataSourceView, IStateManager
    {

        private StateBag viewState;
        private bool isTrackingViewState;

        public StateBag ViewState
        {
            get
            {
                // Created on first access; if tracking has already started, the new bag starts
                // tracking at once so later changes are saved.
                if (viewState == null)
                {
                    viewState = new StateBag();
                    if (isTrackingViewState)
                    {
                        ((IStateManager)viewState).TrackViewState();
                    }

                }
                return viewState;
            }
        }

        #region Variable Declaration
        HttpContext context = null;
        /// <summary>
        /// The owner supplies DataGroupName, Criteria, DeleteCommand and InsertPage, so those
        /// settings live on the data source control.
        /// </summary>
        PBDataSource owner = null;
        #endregion

        /// <summary>
        /// Constructor
        /// </summary>
        public PBDataSourceView(PBDataSource owner, string viewName, HttpContext context) :
            base(owner, viewName)
        {
            this.context = context;
            this.owner = owner;
        }

        public virtual string DataGroupName
        {
            get
            {
                return owner.DataGroupName;
            }
            set
            {
                ViewState["DataGroupName"] = value;
            }
        }

        public virtual void SelectItem(IOrderedDictionary selectRowID)
        {
            // Collects the key values in the dictionary's key order, e.g. keys {Id: 5, Lang: "en"}
            // give [5, "en"], which are passed to GetRow for the data group.
            List<Object> list = new List<Object>();
            foreach (Object o in selectRowID.Keys)
                list.Add(((IDictionary)selectRowID)[o]);

            IDBDataModelProvider dataProvider = (IDBDataModelProvider)oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBDataModelProvider));
            DBProviderReturn<IDGRow> ret = dataProvider.GetRow(DataGroupName, list.ToArray());
            // A found row is stored under its data group name plus ".Row". A successful lookup
            // with no row removes the entry keyed by DataGroupName, and a failed lookup throws the
            // provider's exception.
            if (ret.Sucess && ret.Object != null)
            {
                HttpContext.Current.Session[ret.Object.iDataGroup.Name + ".Row"] = ret.Object;
            }
            else if (ret.Sucess)
                HttpContext.Current.Session.Remove(DataGroupName + ".Row");
            else
                throw ret.Exception;
        }

        /// <summary>
        /// Actual call to database.
        /// </summary>
        protected override IEnumerable ExecuteSelect(DataSourceSelectArguments arguments)
        {
            // Runs first so SortParameterName holds this request's sort expression before the view
            // is sorted. It also makes requests for unsupported paging or row count fail before
            // any data is read.
            DetermineCapabilities(arguments);

            IDBDataModelProvider dbProvider = (IDBDataModelProvider)oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBDataModelProvider));
            DBProviderReturn<DataTable> dbRet = null;
            // The query runs before Selecting is raised, so a handler that cancels keeps the rows
            // from being returned but not from being read.
            dbRet = dbProvider.GetDataTable(this.DataGroupName, owner.Criteria);

            IEnumerable ienumerableList = null;
            PBDataSourceCommandEventArgs selectingEventArgs = new PBDataSourceCommandEventArgs("", Convert.ToInt32(0));
            this.OnSelectnig(selectingEventArgs);

            // When a handler cancels, the method returns null.
            if (!selectingEventArgs.Cancel)
            {
                Exception exception = null;
                try
                {
                    if (dbRet.Sucess)
                    {
                        DataView dataView = dbRet.Object.DefaultView;
                        // Sort takes the expression as given, e.g. "Name DESC"; an empty
                        // expression leaves the table's default order.
                        if (!String.IsNullOrEmpty(SortParameterName))
                            dataView.Sort = SortParameterName;

                        ienumerableList = dataView;
                    }
                    else
                        throw dbRet.Exception;
                }
                catch (Exception ex)
                {
                    exception = ex;
                    throw exception;
                }
                finally
                {
                    // Selected is raised in finally whether the read worked or threw, so its
                    // handlers also run on failure.
                    PBDataSourceStatusEventArgs statusEventArgs = new PBDataSourceStatusEventArgs();
                    this.OnSelected(statusEventArgs);

                    if (exception != null && dbRet.Exception != null)
                        throw exception;
                }
            }

            return ienumerableList;
        }    

        /// <summary>
        /// select select
        /// </summary>
        public event PBDataSourceCommandEventHandler Selecting
        {
            add { base.Events.AddHandler(PBDataSourceView.SelectingKey, value); }
            remove { base.Events.RemoveHandler(PBDataSourceView.SelectingKey, value); }
        }

        /// <summary>
        /// loaded select
        /// </summary>
        public event PBDataSourceStatusEventHandler Status
        {
            // Handlers added to Status are stored under SelectedKey, so OnSelected is what raises
            // them.
            add { base.Events.AddHandler(PBDataSourceView.SelectedKey, value); }
            remove { base.Events.RemoveHandler(PBDataSourceView.SelectedKey, value); }
        }

        /// <summary>
        /// Raise Selected loaded
        /// </summary>
        protected virtual void OnSelected(PBDataSourceStatusEventArgs e)
        {
            // Events is the base class's handler list; the cast gives null when no handler was
            // added, and then nothing is raised.
            PBDataSourceStatusEventHandler handler1 = base.Events[PBDataSourceView.SelectedKey] as PBDataSourceStatusEventHandler;
            if (handler1 != null)
            {
                handler1(this, e);
            }
        }

        /// <summary>
        /// Raise Selecting select..
        /// </summary>
        protected virtual void OnSelectnig(PBDataSourceCommandEventArgs e)
        {
            PBDataSourceCommandEventHandler handler1 = base.Events[PBDataSourceView.SelectingKey] as PBDataSourceCommandEventHandler;
            if (handler1 != null)
            {
                handler1(this, e);
            }
        }

        /// <summary>
        /// Distinct object instances serve as keys into the handler list, one for each before and
        /// after event.
        /// </summary>
        private static readonly object SelectingKey = new object();
        private static readonly object SelectedKey = new object();
        
        /// <summary>
        /// This method will get called
        /// when we click save button
        /// </summary>
        protected override int ExecuteUpdate(IDictionary keys, IDictionary values, IDictionary oldValues)
        {
            // Check whether update operation is supported or not
            // If not supported then rsing NotSupportedException 
            
            if (!CanUpdate)
                throw new System.NotSupportedException("Update is not suported!");

            int val = 0;
            ArrayList coll = null;

            if (keys != null && keys.Count > 0)
            {
                coll = new ArrayList();
                coll.Add(keys);
            }


            if (values != null && values.Count > 0)
            {
                if (coll == null)
                    coll = new ArrayList();
                coll.Add(values);
            }

            IUserAccount account = new UserAccount();
            account = null;

            // Updates go through the account provider from the database provider registry, not the
            // data model provider used by select and delete.
            IDBAccountProvider dbProvider = (IDBAccountProvider)PortalBuilder.DatabaseProvider.oXPortalDatabaseProvider.DBProviders.GetProvider(typeof(IDBAccountProvider));
            DBProviderReturn<bool> ret;
            PBDataSourceCommandEventArgs e2 = new PBDataSourceCommandEventArgs(account.Name, Convert.ToInt32(account.UserID));
            // A handler may set Cancel on e2 to skip the update; the method then returns 0 without
            // raising Updated.
            OnUpdating(e2);
            if (!e2.Cancel)
            {
                Exception exception = null;
                try
                {
                    ret = dbProvider.UpdateAccount(account);
                    if (!ret.Sucess)
                        throw ret.Exception;

                    // Raised only after a successful update, so bound controls rebind to fresh
                    // data.
                    OnDataSourceViewChanged(EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
                finally
                {
                    PBDataSourceStatusEventArgs statusEventArgs = new PBDataSourceStatusEventArgs();
                    // Updated fires in finally, before a captured exception is rethrown.
                    OnUpdated(statusEventArgs);

                    if (exception != null)
                        throw exception;
                }
            }
            return val;
        }

        /// <summary>
        /// raise updated event.
        /// </summary>
        public event PBDataSourceStatusEventHandler Updated
        {
            add { base.Events.AddHandler(PBDataSourceView.UpdatedKey, value); }
            remove { base.Events.RemoveHandler(PBDataSourceView.UpdatedKey, value); }
        }


        /// <summary>
        /// updating event ...you can cancel the event on the event args
        /// </summary>
        public event PBDataSourceCommandEventHandler Updating
        {
            add { base.Events.AddHandler(PBDataSourceView.UpdatingKey, value); }
            remove { base.Events.RemoveHandler(PBDataSourceView.UpdatingKey, value); }
        }

        /// <summary>
        /// Raise updated
        /// </summary>
        protected virtual void OnUpdated(PBDataSourceStatusEventArgs e)
        {
            PBDataSourceStatusEventHandler handler1 = base.Events[PBDataSourceView.UpdatedKey] as PBDataSourceStatusEventHandler;
            if (handler1 != null)
            {
                handler1(this, e);
            }
        }

        /// <summary>
        /// Raise updating
        /// </summary>
        protected virtual void OnUpdating(PBDataSourceCommandEventArgs e)
        {
            PBDataSourceCommandEventHandler handler1 = base.Events[PBDataSourceView.UpdatingKey] as PBDataSourceCommandEventHandler;
            if (handler1 != null)
            {
                handler1(this, e);
            }
        }

        private static readonly object UpdatedKey = new object();
        private static readonly object UpdatingKey = new object();


        /// <summary>
        /// This method is called when ther is need to insert data
        /// </summary>
        protected override int ExecuteInsert(IDictionary values)
        {
            if (!CanInsert)
                throw new System.NotSupportedException("Insert is not supported!");

            int val = 0;
            // The before event for an insert carries an empty user name and ID 0.
            PBDataSourceCommandEventArgs e = new PBDataSourceCommandEventArgs(string.Empty, 0);
            this.OnInserting(e);

            if (!e.Cancel)
            {
                Exception exception = null;
                try
                {
                    // Redirect ends the response by throwing ThreadAbortException. The catch
                    // records it, and finally rethrows it after raising Inserted.
                    // OnDataSourceViewChanged therefore runs only when no insert page is set.
                    if (!String.IsNullOrEmpty(owner.InsertPage))
                    {
                        owner.Page.Response.Redirect(owner.InsertPage);
                        owner.Page.Response.End();
                    }
                    OnDataSourceViewChanged(EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
                finally
                {
                    PBDataSourceStatusEventArgs statusEventArgs = new PBDataSourceStatusEventArgs();
                    OnInserted(statusEventArgs);

                    if (exception != null)
                        throw exception;
                }
            }
            return val;
        }

        /// <summary>
        /// Raise when data has be inserted.
        /// </summary>
        public event PBDataSourceStatusEventHandler Inserted
        {
            add { base.Events.AddHandler(PBDataSourceView.InsertedKey, value); }
            remove { base.Events.RemoveHandler(PBDataSourceView.InsertedKey, value); }
        }


        /// <summary>
        /// Raise when data are inserting
        /// </summary>
        public event PBDataSourceCommandEventHandler Inserting
        {
            add { base.Events.AddHandler(PBDataSourceView.InsertingKey, value); }
            remove { base.Events.RemoveHandler(PBDataSourceView.InsertingKey, value); }
        }

        protected virtual void OnInserted(PBDataSourceStatusEventArgs e)
        {
            PBDataSourceStatusEventHandler handler1 = base.Events[PBDataSourceView.InsertedKey] as PBDataSourceStatusEventHandler;
            if (handler1 != null)
            {
                handler1(this, e);
            }
        }

        protected virtual void OnInserting(PBDataSourceCommandEventArgs e)
        {
            PBDataSourceCommandEventHandler handler1 = base.Events[PBDataSourceView.InsertingKey] as PBDataSourceCommandEventHandler;
            if (handler1 != null)
            {
                handler1(this, e);
            }
        }

        private static readonly object InsertedKey = new object();
        private static readonly object InsertingKey = new object();

        /// <summary>
        /// This method is called when there is need to delete
        /// </summary>
        protected override int ExecuteDelete(IDictionary keys, IDictionary oldValues)
        {
            if (!CanDelete)
                throw new System.NotSupportedException("Delete is not supported!");

            int val = 0;

            // The data group is looked up by name so the provider receives the group object
            // itself.
            IPortalModelManagerService managerservice = (IPortalModelManagerService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
            IDBDataModelProvider dbProvider = (IDBDataModelProvider)oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBDataModelProvider));
            ServiceReturn<IDataGroup> srGropup = null;
            srGropup = managerservice.GetDataGroup(DataGroupName);

            DBProviderReturn<bool> dbRet = null;
            bool ret = false;
            PBDataSourceCommandEventArgs e = new PBDataSourceCommandEventArgs(null, 0);
            OnDeleting(e);

            if (!e.Cancel)
            {
                // Keys and values are enumerated in parallel and paired by position, stopping at
                // the shorter sequence; e.g. keys {Id: 7} yield the single pair Id → 7.
                IEnumerator valueEnumerator = keys.Values.GetEnumerator();
                IEnumerator keyEnumerator = keys.Keys.GetEnumerator();
                IDictionary<object, object> objKeys = new Dictionary<object, object>();

                while (valueEnumerator.MoveNext() && keyEnumerator.MoveNext())
                {
                    object value = valueEnumerator.Current;
                    object key = keyEnumerator.Current;
                    objKeys.Add(key, value);
                }

                // Delete runs outside the try, so an exception it throws skips the Deleted event;
                // a failed result is checked inside the try.
                dbRet = dbProvider.Delete(objKeys, srGropup.Object);

                Exception exception = null;
                try
                {
                    // If the group lookup failed, its exception is thrown; otherwise the delete's
                    // own exception is thrown.
                    if (srGropup.Sucess && dbRet.Sucess)
                        ret = dbRet.Object;
                    else
                        throw srGropup.Sucess ? dbRet.Exception : srGropup.Exception;

                    OnDataSourceViewChanged(EventArgs.Empty);
                }
                catch (Exception ex)
                {
                    exception = ex;
                }
                finally
                {
                    PBDataSourceStatusEventArgs statusEventArgs = new PBDataSourceStatusEventArgs();
                    OnDeleted(statusEventArgs);

                    if (exception != null)
                        throw exception;
                }
            }
            return val;

        }


        /// <summary>
        /// Raise when data has been deleted
        /// </summary>
        public event PBDataSourceStatusEventHandler Deleted
        {
            add { base.Events.AddHandler(PBDataSourceView.DeletedKey, value); }
            remove { base.Events.RemoveHandler(PBDataSourceView.DeletedKey, value); }
        }


        /// <summary>
        /// Raise when data are about to be deleted
        /// </summary>
        public event PBDataSourceCommandEventHandler Deleting
        {
            add { base.Events.AddHandler(PBDataSourceView.DeletingKey, value); }
            remove { base.Events.RemoveHandler(PBDataSourceView.DeletingKey, value); }
        }


        /// <summary>
        /// Raise Deleted event.
        /// </summary>
        protected virtual void OnDeleted(PBDataSourceStatusEventArgs e)
        {
            PBDataSourceStatusEventHandler handler1 = base.Events[PBDataSourceView.DeletedKey] as PBDataSourceStatusEventHandler;
            if (handler1 != null)
            {
                handler1(this, e);
            }
        }


        /// <summary>
        /// Raise Deleting event..
        /// </summary>
        protected virtual void OnDeleting(PBDataSourceCommandEventArgs e)
        {
            PBDataSourceCommandEventHandler handler1 = base.Events[PBDataSourceView.DeletingKey] as PBDataSourceCommandEventHandler;
            if (handler1 != null)
            {
                handler1(this, e);
            }
        }


        private static readonly object DeletedKey = new object();
        private static readonly object DeletingKey = new object();

        #region Property Declaration
        public string DeleteCommand
        {
            get
            {
                return owner.DeleteCommand;
            }
            set
            {
                ViewState["DeleteCommand"] = value;
            }
        }

        /// <summary>
        /// Delete and insert are reported as always supported, so the guards in ExecuteDelete and
        /// ExecuteInsert never throw.
        /// </summary>
        public override bool CanDelete
        {
            get { return true; }
        }

        public string InsertCommand
        {
            get
            {
                return ViewState["InsertCommand"] != null ? (string)ViewState["InsertCommand"] : string.Empty;
            }
            set
            {
                ViewState["InsertCommand"] = value;
            }
        }


        public override bool CanInsert
        {
            get
            {
                return true;
            }
        }

        public string StartRecordParameterName
        {
            get
            {
                return ViewState["StartRecordParameterName"] != null ? (string)ViewState["StartRecordParameterName"] : string.Empty;
            }
            set { ViewState["StartRecordParameterName"] = value; }
        }

        public string MaxRecordsParameterName
        {
            get
            {
                return ViewState["MaxRecordsParameterName"] != null ? (string)ViewState["MaxRecordsParameterName"] : string.Empty;
            }
            set { ViewState["MaxRecordsParameterName"] = value; }
        }

        /// <summary>
        /// Paging is offered only when both parameter names are set; e.g. StartRecordParameterName
        /// "start" with an empty MaxRecordsParameterName gives false.
        /// </summary>
        public override bool CanPage
        {
            get
            {
                if (String.IsNullOrEmpty(StartRecordParameterName) || String.IsNullOrEmpty(MaxRecordsParameterName))
                    return false;
                else
                    return true;
            }
        }


        public string SelectCountCommand
        {
            get
            {
                return ViewState["SelectCountCommand"] != null ? (string)ViewState["SelectCountCommand"] : string.Empty;
            }
            set
            {
                ViewState["SelectCountCommand"] = value;
            }
        }


        /// <summary>
        /// Total row count support depends only on SelectCountCommand being non-empty.
        /// </summary>
        public override bool CanRetrieveTotalRowCount
        {
            get
            {
                if (String.IsNullOrEmpty(SelectCountCommand))
                    return false;
                else
                    return true;
            }
        }

        public string SortParameterName
        {
            get
            {
                return ViewState["SortParameterName"] != null ? (string)ViewState["SortParameterName"] : string.Empty;
            }
            set { ViewState["SortParameterName"] = value; }
        }

        public SortDirection SortDirection
        {
            get
            {
                // Defaults to Descending when not set.
                return (ViewState["SortDirection"] != null) ? (SortDirection)ViewState["SortDirection"] : SortDirection.Descending;
            }
            set { ViewState["SortDirection"] = value; }
        }

        /// <summary>
        /// Always true, so DetermineCapabilities always overwrites SortParameterName with the
        /// request's sort expression.
        /// </summary>
        public override bool CanSort
        {
            get
            {
                return true;
            }
        }

        public string UpdateCommand
        {
            get
            {
                return ViewState["UpdateCommand"] != null ? (string)ViewState["UpdateCommand"] : string.Empty;
            }
            set
            {
                ViewState["UpdateCommand"] = value;
            }
        }

        public override bool CanUpdate
        {
            get
            {
                if (String.IsNullOrEmpty(UpdateCommand))
                    return false;
                else
                    return true;
            }
        }


        private void DetermineCapabilities(DataSourceSelectArguments arguments)
        {
            if (CanPage)
                arguments.AddSupportedCapabilities(DataSourceCapabilities.Page);

            if (CanSort)
            {
                arguments.AddSupportedCapabilities(DataSourceCapabilities.Sort);
                // Stores the request's sort expression so ExecuteSelect can apply it; an empty
                // expression clears any earlier sort.
                SortParameterName = arguments.SortExpression;
            }

            if (CanRetrieveTotalRowCount)
                arguments.AddSupportedCapabilities(DataSourceCapabilities.RetrieveTotalRowCount);

            // Throws NotSupportedException when the arguments ask for a capability not added
            // above, e.g. a paging request while CanPage is false.
            arguments.RaiseUnsupportedCapabilitiesError(this);
        }


        /// <summary>
        /// Counts the accounts in a successful provider result and throws when the result failed.
        /// </summary>
        protected virtual int GetTotalRowCount(DBProviderReturn<IUserAccountCollection> allAcounts)
        {
            int totalRowCount;

            if (allAcounts.Sucess)
            {
                totalRowCount = allAcounts.Object.Count;
            }
            else
            {
                throw new Exception("Greska pri zemanjeto na site account-i");
            }
            
            return totalRowCount;
        }


        #endregion

        #region IStateManager Members

        public bool IsTrackingViewState
        {
            get
            {
                return isTrackingViewState;
            }
        }

        protected virtual void LoadViewState(object savedState)
        {
            if (savedState != null)
            {
            }
        }


        protected virtual object SaveViewState()
        {
            object[] states = new object[5];

            foreach (object o in states)
            {
                if (o != null)
                    return states;
            }
            return null;
        }

        /// <summary>
        /// Method called by ASP.Net to start state tracking.
        /// </summary>		
        protected virtual void TrackViewState()
        {
            // Only sets the flag; the ViewState getter reads it when it creates the bag.
            isTrackingViewState = true;
        }

        /// <summary>
        /// The explicit interface members forward to the protected virtual methods so subclasses
        /// can override state handling.
        /// </summary>
        void IStateManager.LoadViewState(object state)
        {
            this.LoadViewState(state);
        }

        object IStateManager.SaveViewState()
        {
            return this.SaveViewState();
        }

        void IStateManager.TrackViewState()
        {
            this.TrackViewState();
        }

        #endregion
    }    
    #endregion

    #region PBDataSourceCommandEventArgs  PBDataSourceCommandEventArgs 
    /// <summary>
    /// Carries the user name and ID to the before events. A handler sets Cancel to stop the
    /// operation.
    /// </summary>
    public class PBDataSourceCommandEventArgs : EventArgs
    {        
        private string username;
        private int userID;
        private bool cancel;

        public PBDataSourceCommandEventArgs(string username, int userID) :
            base()
        {
            this.username = username;
            this.userID = userID;
        }

        public string Username
        {
            get
            {
                return this.username;
            }
        }

        public int UserID
        {
            get
            {
                return this.userID;
            }
        }
        
        /// <summary>
        /// Starts false; the view checks it right after raising the before event.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return cancel;
            }
            set
            {
                cancel = value;
            }
        }
     
    }
    #endregion

    #region PBDataSourceStatusEventArgs
    /// PBDataSourceStatusEventArgs
    public class PBDataSourceStatusEventArgs : EventArgs
    {
        /// <summary>
        /// The after events pass it with no data, so handlers learn only that the operation ended.
        /// </summary>
        public PBDataSourceStatusEventArgs()
            : base()
        {
        }
    }
    #endregion

}
