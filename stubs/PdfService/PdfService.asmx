<%-- Stand-in for the remote PDF web services and picture service (see src/PdfService.cs). --%>
<%@ WebService Language="C#" Class="PdfServiceStandIn.PdfService" %>
