<%@ WebService Language="C#" Class="Bravilia.Report.Web.ClientWebService" %>
