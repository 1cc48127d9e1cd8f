/*
 * Backs a page that works on one selected row of a named data group, kept in session under
 * "<DataGroup>.Row", the same key format the insert page uses. On every load, if no row is stored
 * yet, a new row is built from the runtime defaults of the page's data-bound child controls.
 * SetSelectedRow replaces it with a row read from the database by key. SelectedRow and GetRow read
 * whatever row the session holds.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace PortalBuilder.ASP
{
    using PortalBuilder.Proxy;
    using PortalBuilder.Model;
    using PortalBuilder.Base;
    using PortalBuilder.PortalServices;
    using PortalBuilder.DatabaseProvider;





    public class AspSelectedPage : AspPage, IPortalSelectPage
    {
        protected string m_DataGroup = "";
        protected string m_NextPage = "";


        public AspSelectedPage()
            : base()
        {
            this.Load += new EventHandler(AspSelectedPage_Load);
        }
 
        private void AspSelectedPage_Load(object sender, EventArgs e)
        {
            this.EnsureChildControls();

            // Checked on each load, postback or not, so an existing row, whether selected or
            // defaulted earlier, is kept.
            if (SelectedRow == null)
            {
                IPortalModelManagerService managerSrv = (IPortalModelManagerService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
                ServiceReturn<IDataGroup> result = managerSrv.GetDataGroup(DataGroup);

                IDataGroup DG = result.Object;


                IDGRow DRow =   DG.NewRow();
                // Only direct children are scanned. View controls, controls on columns outside the
                // group, and controls with an empty RuntimeValue leave the new row's defaults
                // untouched.
                foreach (System.Web.UI.Control control in this.Controls)
                    if (control is IDataBindControl)
                    {

                        IDataBindControl selectControl = control as IDataBindControl;
                        if (selectControl is IViewControl)
                        {
                             continue;
                        }
                        if (!DRow.iDataGroup.DGColumns.Contains(selectControl.DataColumn))
                        {
                            continue;
                        }
                        if (!string.IsNullOrEmpty(selectControl.RuntimeValue))
                        {

                            DRow.SetItemValue(selectControl.DataColumn, ASPHelper.GetRunTimeValue(selectControl.RuntimeValue ));
                        }
                    }

                this.Page.Session.Add(DataGroup + ".Row", DRow);
            }
        }


    

        protected virtual void SetSelectedRow(string rowID)
        {
             
            IDBDataModelProvider provider = (IDBDataModelProvider)oXPortalProxy.Proxy.DBProvider.GetProvider(typeof(IDBDataModelProvider));
            // The row id is passed as the single key value of the lookup.
            DBProviderReturn<IDGRow> result = provider.GetRow(DataGroup, new object[] { rowID });
            if (result.Sucess)
                this.Page.Session.Add(DataGroup + ".Row", result.Object);
            else
            {
                 
                // A failed lookup rethrows the provider's exception and leaves the session row
                // unchanged.
                throw result.Exception;
            }
        }
         


        public string DataGroup
        {
            get { return m_DataGroup; }
            // The name is stored as given, spaces included, and becomes the session key prefix.
            set { m_DataGroup  = value; }
        }
        public string NextPage
        {
            get { return m_NextPage; }
            set { m_NextPage = value; }
        }


        public  IDGRow  SelectedRow
        {
            get
            {
                IDGRow IDRow = null;
                   
                    IDRow = this.Page.Session[DataGroup + ".Row"] as IDGRow;
                    return IDRow;

            }
        }
        #region IPortalSelectPage Members

        public IDGRow GetRow()
        {
            return SelectedRow;
        }
        #endregion

    }
}
