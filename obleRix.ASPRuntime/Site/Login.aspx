<%@ Page Language="C#" Inherits="PortalBuilder.ASP.LoginPage" %>
<html>
<head><title>Login</title></head>
<body>
<form id="loginForm" runat="server">
<asp:Label ID="lblUserName" runat="server" /> <asp:TextBox ID="txtUserName" runat="server" />
<asp:Label ID="lblPassword" runat="server" /> <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:Button ID="btnLogin" runat="server" />
</form>
</body>
</html>
