<%@ Control Language="C#" Inherits="PortalBuilder.ASP.UserLogin" %>
<asp:Label ID="lblUserName" runat="server" /> <asp:TextBox ID="txtUserName" runat="server" />
<asp:Label ID="lblPassword" runat="server" /> <asp:TextBox ID="txtPassword" runat="server" TextMode="Password" />
<asp:Button ID="btnLogin" runat="server" />
<asp:Label ID="lblUserAccount" runat="server" /> <asp:Label ID="btnLogout" runat="server" />
