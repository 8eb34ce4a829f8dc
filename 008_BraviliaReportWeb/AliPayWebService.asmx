<%@ WebService Language="C#" Class="Bravilia.Report.Web.AliPayWebService" %>
