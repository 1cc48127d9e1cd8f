/*
 * Data source control with a single view named DefaultView. The PBDataSourceView is created on
 * first request and then reused, and each event such as Deleted, Inserting or Selected passes its
 * handlers straight to that view. Settings such as DataGroupName, UpdateCommand and the caching
 * options are kept in ViewState, so they persist across postbacks. GetDataKeyNames looks up
 * DataGroupName in the portal's data model and returns its primary key column names.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Permissions;
using PortalBuilder.Base;
using PortalBuilder.PortalServices;
using PortalBuilder.Proxy;
using PortalBuilder.ASP;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
    public class PBDataSource : DataSourceControl
    {
        public DBCriteria Criteria
        {
            get { return m_Criteria; }
            set { m_Criteria = value; }
        }
        /// <summary>
        /// Held only in this field, not in ViewState, so unlike the other settings it has to be set
        /// again on every request.
        /// </summary>
        private DBCriteria m_Criteria = null;

        // refernca to data source view
        private PBDataSourceView view = null;
        
        public PBDataSource()
        {
        }

        /// <summary>
        /// This name has to match the one CreateDataSourceView accepts.
        /// </summary>
        protected override ICollection GetViewNames()
        {
            string[] defaultView = new string[] { "DefaultView" };

            return defaultView;
        }

        // it works as  a factory - returns a field
        private PBDataSourceView View
        {
            // Goes through CreateDataSourceView, so adding or removing an event handler creates
            // the view if it does not exist yet.
            get 
            {
                return CreateDataSourceView("DefaultView");
            }
        }


        /// <summary>
        /// Accepts only a null or empty name or DefaultView in any letter case. For example,
        /// "defaultview" works and "Other" throws ArgumentException. Every accepted name returns
        /// the same cached view.
        /// </summary>
        protected virtual PBDataSourceView CreateDataSourceView(string viewName)
        {
            if (!String.IsNullOrEmpty(viewName) &&
                viewName.ToLower() != "defaultview")
                throw new ArgumentException("Wrong view name!");

            if (view == null)
            {
                view = new PBDataSourceView(this, viewName, Context);

                // If view state tracking has already begun on this control, the new view must
                // start tracking too, or its changes would not be saved.
                if (IsTrackingViewState)
                    ((IStateManager)view).TrackViewState();
            }
            
            return view;
        }

        protected override DataSourceView GetView(string viewName)
        {
            return CreateDataSourceView(viewName);
        }

        public virtual bool EnableCaching
        {
            get
            {
                // Settings that were never set fall back to defaults: caching off, CacheDuration
                // 60, DataGroupName, UpdateCommand, SelectPage and InsertPage null, and
                // DeleteCommand empty.
                return ViewState["EnableCaching"] != null ? (bool)ViewState["EnableCaching"] : false;
            }
            set
            {
                ViewState["EnableCaching"] = value;
            }
        }

        public virtual int CacheDuration
        {
            get
            {
                return ViewState["CacheDuration"] != null ? (int)ViewState["CacheDuration"] : 60;
            }
            set
            {
                ViewState["CacheDuration"] = value;
            }
        }
        public virtual string DataGroupName
        {
            get
            {
                return ViewState["DataGroupName"] != null ? (string)ViewState["DataGroupName"] : null;
            }
            set
            {
                ViewState["DataGroupName"] = value;
            }
        }
      
        public virtual string UpdateCommand
        {
            get
            {
                return ViewState["UpdateCommand"] != null ? (string)ViewState["UpdateCommand"] : null;
            }
            set
            {
                ViewState["UpdateCommand"] = value;
            }
        }

        public string DeleteCommand
        {
            get 
            {
                return ViewState["DeleteCommand"] != null ? (string)ViewState["DeleteCommand"] : string.Empty;
            }
            set
            {
                ViewState["DeleteCommand"] = value;
            }
        }

        public string SelectPage
        {
            get 
            {
                return ViewState["SelectPage"] != null ? (string)ViewState["SelectPage"] : null;
            }
            set
            {
                ViewState["SelectPage"] = value;
            }
        }
        public string InsertPage
        {
            get
            {
                return ViewState["InsertPage"] != null ? (string)ViewState["InsertPage"] : null;
            }
            set
            {
                ViewState["InsertPage"] = value;
            }
        }
        public event PBDataSourceStatusEventHandler Deleted
        {
            add { View.Deleted += value; }
            remove { View.Deleted -= value; }
        }

        public event PBDataSourceCommandEventHandler Deleting
        {
            add { View.Deleting += value; }
            remove { View.Deleting -= value; }
        }

        public event PBDataSourceStatusEventHandler Inserted
        {
            add { View.Inserted += value; }
            remove { View.Inserted -= value; }
        }

        public event PBDataSourceCommandEventHandler Inserting
        {
            add { View.Inserting += value; }
            remove { View.Inserting -= value; }
        }

        public event PBDataSourceStatusEventHandler Selected
        {
            // Selected is wired to the view's Status event, not to an event named Selected.
            add { View.Status += value; }
            remove { View.Status -= value; }
        }

        public event PBDataSourceCommandEventHandler Selecting
        {
            add { View.Selecting += value; }
            remove { View.Selecting -= value; }
        }

        public event PBDataSourceStatusEventHandler Updated
        {
            add { View.Updated += value; }
            remove { View.Updated -= value; }
        }

        public event PBDataSourceCommandEventHandler Updating
        {
            add { View.Updating += value; }
            remove { View.Updating -= value; }
        }
        protected override void OnInit(EventArgs e)
        {
            Page.LoadComplete += new EventHandler(Page_LoadComplete);
            base.OnInit(e);
        }

        void Page_LoadComplete(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// A data group takes precedence when both collections hold the name. When DataGroupName
        /// matches neither, or the match has no PKColumns, an empty array is returned.
        /// </summary>
        public string[] GetDataKeyNames()
        {
            IDataGroup dg =
                Proxy.oXPortalProxy.Proxy.Portal.DataModel.DataGroups[DataGroupName];

            IDataViewGroup dvg =
                Proxy.oXPortalProxy.Proxy.Portal.DataModel.DataViewGroups[DataGroupName];

            List<string> s = new List<string>();

            IDGColumn[] IDGColumns = null;

            if (dg != null)
                IDGColumns = dg.PKColumns;
            else if (dvg != null)
                IDGColumns = dvg.PKColumns;


            if (IDGColumns != null)

            foreach (IDGColumn column in IDGColumns)
            {
                s.Add(column.Name);
            }

            return s.ToArray();
        }

    }
}
