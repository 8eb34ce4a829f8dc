<%@ WebService Language="C#" Class="PdfServiceStandIn.PdfService" %>
