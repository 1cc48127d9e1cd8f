<%@ Page Language="C#" Inherits="PortalBuilder.ASP.AccessDenyPage" %>
<html>
<head><title>Access denied</title></head>
<body>
<form id="accessDenyForm" runat="server">
<asp:Label ID="lblMessage" runat="server" />
</form>
</body>
</html>
