<%@ Page Language="C#" Inherits="PortalBuilder.ASP.LicensePage" %>
<html>
<head><title>License</title></head>
<body>
<form id="licenseForm" runat="server">
<p>Machine key: <asp:Label ID="machineKey" runat="server" /></p>
<p>Vendor number: <asp:TextBox ID="vendorNo" runat="server" />
<asp:Button ID="btnRegister" runat="server" Text="OK" /></p>
<p><asp:Label ID="errorTxt" runat="server" ForeColor="Red" /></p>
</form>
</body>
</html>
