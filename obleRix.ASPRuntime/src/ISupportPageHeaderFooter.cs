/*
 * Two interfaces, one for page header and one for footer, each exposing a read-only Control.
 */
using System.Web.UI;
namespace PortalBuilder.ASP
{
	public interface ISupportPageHeader
	{
		Control Control
		{
			get;
		}
	}
	
	public interface ISupportPageFooter
	{
		Control Control
		{
			get;
		}
	}
}
