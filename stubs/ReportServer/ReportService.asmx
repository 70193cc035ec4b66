<%-- Stand-in for the report server (SQL Server Reporting Services): the 2000 API, management and rendering. --%>
<%@ WebService Language="C#" Class="ReportServer.ReportService" %>
