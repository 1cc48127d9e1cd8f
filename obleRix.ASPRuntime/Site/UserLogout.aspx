<%@ Page Language="C#" Inherits="PortalBuilder.ASP.LogoutPage" %>
