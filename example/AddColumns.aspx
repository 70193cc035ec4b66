<%@ Page Language="C#" Inherits="Example.AddColumnsPage" %>
<!DOCTYPE html>
<html>
<head><title>Select Columns</title></head>
<body>
<form id="form" runat="server">
<rpt:ColumnSelector ID="columns" runat="server"/>
</form>
</body>
</html>
