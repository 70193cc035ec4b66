<%-- Stand-in for the report server (SQL Server Reporting Services): the 2005 execution API. --%>
<%@ WebService Language="C#" Class="ReportServer.ReportExecution2005" %>
