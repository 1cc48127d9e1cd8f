/*
 * Handler delegates for data source status and command events, each taking a sender and typed
 * event arguments.
 */
using System.Web.UI;
using System.Web.UI.WebControls;
using PortalBuilder.Model;

namespace PortalBuilder.ASP
{
	public delegate void PBDataSourceStatusEventHandler (object sender , PBDataSourceStatusEventArgs e);
	public delegate void PBDataSourceCommandEventHandler(object sender , PBDataSourceCommandEventArgs e);
}
