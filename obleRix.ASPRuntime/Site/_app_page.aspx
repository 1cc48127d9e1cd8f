<%@ Page Language="C#" Inherits="PortalBuilder.ASP.AppPage" %>
