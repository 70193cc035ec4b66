<%-- Stand-in for the report server (SQL Server Reporting Services): the 2005 management API. --%>
<%@ WebService Language="C#" Class="ReportServer.ReportService2005" %>
