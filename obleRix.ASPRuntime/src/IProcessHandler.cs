/*
 * Contract for running a named process transition on a portal page, and checking permission for
 * it.
 */
using PortalBuilder.Model;
namespace PortalBuilder.ASP
{
	public interface IProcessHandler
	{
		void Process(string processName,string nodeName,string transitionName,IPortalPage portalPage);

		bool HasPermission (string processName,string nodeName,string transitionName,IPortalPage portalPage);
	}
}
