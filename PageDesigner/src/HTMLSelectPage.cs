/*
 * Designer wrapper for a select page that adds a hidden DataGroup property, which reads and writes
 * the page model directly with no refresh.
 */
using PortalBuilder.Base;
using PortalBuilder.Model;
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace PageDesigner
{
    using static PortalBuilder.IDE.cydeNex;
    public class HTMLSelectPage 
        : HTMLPage, IPortalSelectPage
    {
        public HTMLSelectPage(IPortalSelectPage page)
            : base(page)
        { }

        #region private var
        public IPortalSelectPage SelectPage
        {
            // This casts to the PortalSelectPage class. A model that only implements
            // IPortalSelectPage makes it null, and DataGroup then throws NullReferenceException.
            get { return this.m_Control as PortalSelectPage; }
        }
        #endregion

        #region IPortalSelectPage Members
        [Browsable(false)]
        public string DataGroup
        {
            get
            {
                return SelectPage.DataGroup;
            }
            set
            {
                SelectPage.DataGroup = value;
            }
        }

        public IDGRow GetRow()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion
    }
}
