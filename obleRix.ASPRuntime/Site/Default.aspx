<%@ Page Language="C#" Inherits="PortalBuilder.ASP.DefaultPage" %>
