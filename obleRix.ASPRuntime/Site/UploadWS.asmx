<%@ WebService Language="C#" Class="PortalBuilder.UploadWebService.UploadWS, obleRix.UploadWebService" %>
