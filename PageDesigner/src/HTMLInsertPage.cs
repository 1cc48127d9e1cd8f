/*
 * Designer wrapper for an insert page that adds a DataGroup property, hidden from the property
 * grid and passed straight to the page model without a refresh.
 */
using PortalBuilder.Model;
using System;

namespace PageDesigner
{
    public class HTMLInsertPage
        : HTMLPage, IPortalInsertPage
    {
        public HTMLInsertPage(IPortalInsertPage page)
            : base(page)
        { }
        #region private var

        private IPortalInsertPage PortalInsertPage
        {
            // This casts to the PortalInsertPage class, so a model that only implements
            // IPortalInsertPage yields null here.
            get { return this.m_Control as PortalInsertPage; }
        }
        #endregion

        #region IPortalInsertPage Members

        [System.ComponentModel.Browsable(false)]
        public string DataGroup
        {
            get
            {
                return this.PortalInsertPage.DataGroup;
            }
            set
            {
                this.PortalInsertPage.DataGroup = value;
            }
        }

        public DGrow GetRow()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
