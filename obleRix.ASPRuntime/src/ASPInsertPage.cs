/*
 * Backs a page that creates a new row for a named data group and posts it back for saving. On the
 * first request the page builds a blank row, fills columns from the runtime defaults of its
 * data-bound child controls, and stores it in session under "<DataGroup>.Row". On a postback that
 * cannot be traced to a specific control, each edit control writes its value into that row and
 * SaveRow runs. GetRow reads the row back from the same session key.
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

    public class ASPInsertPage : AspPage , IPortalInsertPage
    {
        /// <summary>
        /// Name of the data group, which is also the prefix of the session key that holds the row,
        /// so it must be set before the page loads.
        /// </summary>
        protected string m_DataGroup = "";
        protected string m_NextPage = "" ;

   
        public ASPInsertPage()
            : base()
        {
            this.Load += new EventHandler(ASPInsertPage_Load);
        }
          

        private void ASPInsertPage_Load(object sender, EventArgs e)
        {
            // Child controls are created first so that the Controls collection is filled before
            // the loops below scan it.
            this.EnsureChildControls();
            int count = this.Controls.Count;
            if (this.Page.IsPostBack )
            {                
                
                // A null result means the postback matched neither a named event target nor a
                // posted Button, and only then are values gathered and saved.
                Control control = PageUtils.GetPostBackControl(this.Page);
                //只有自己的事件转发
                if (control == null)
                {
                    // Only direct children of the page are visited, so edit controls nested inside
                    // other containers are not reached by this loop.
                    foreach (System.Web.UI.Control control2 in this.Controls)
                        if (control2 is AspEditControl)
                            (control2 as AspEditControl).SetRowCellValue();
                     SaveRow () ;
                }
                
            }
            else
            {
 
                    NewRow();
                    
            }

            
        }

        /// <summary>
        /// Empty here, so nothing is persisted unless a derived class overrides it.
        /// </summary>
        protected virtual void   SaveRow()
        { }
        protected virtual void NewRow()
        {
            IPortalModelManagerService managerSrv = (IPortalModelManagerService)oXPortalProxy.Proxy.PortalServices.GetService(typeof(IPortalModelManagerService));
            ServiceReturn<IDataGroup> result = managerSrv.GetDataGroup(DataGroup);

            IDataGroup DG = result.Object;


            // A direct child gets its runtime value written as a default only if it binds to a
            // column of this group and is not a view control. For example, a control on column
            // Status with a RuntimeValue has ASPHelper.GetRunTimeValue's result stored in Status,
            // while one with an empty RuntimeValue leaves the column at the new row's default.
            IDGRow DRow = DG.NewRow();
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

            // Session.Add overwrites an existing entry, so each first load replaces any row left
            // by an earlier visit.
            this.Page.Session.Add(DataGroup + ".Row", DRow);

        }


        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
        }

        public string DataGroup
        {
            get { return m_DataGroup; }
            // The value is trimmed, so a null assignment throws, and " Orders " becomes "Orders",
            // keeping the session key free of stray spaces.
            set { m_DataGroup   = value.Trim() ; }
        }
        public string NextPage
        {
            get { return m_NextPage; }
            set { m_NextPage = value; }
        } 

        public DGrow GetRow()
        {
            return this.Page.Session[DataGroup + ".Row"] as DGrow ;
        }
    }
}
