<%@ Application Language="C#" Inherits="PortalBuilder.ASP.GlobalEx" %>
<object runat="server" scope="session" id="oXPortalProxy" class="PortalBuilder.PortalRuntime.DefaultPortalProxy" />
<object runat="server" scope="application" id="oXPortalProxyA" class="PortalBuilder.PortalRuntime.DefaultPortalProxy" />
