<%@ Page Language="C#" Inherits="WallBoard.Config" %>
<!DOCTYPE html>
<html><head><title><%= Text("WallBoard_Title") %></title><link rel="stylesheet" href="js/wallboard.css"/></head>
<body>
<h1><%= Server.HtmlEncode(Queue.Number + " " + Queue.Name) %></h1>
<% if (Saved) { %><p id="saved">OK</p><% } %>
<form method="post">
<table>
<% WallBoard.Models.QConfig config = Root.GetConfig(Queue.Number);
   foreach (string name in WallBoard._Default.StatisticNames) {
     WallBoard.Models.QConfigProperty p = (WallBoard.Models.QConfigProperty)typeof(WallBoard.Models.QConfig).GetProperty(name).GetValue(config, null);
     WallBoard.Models.QConfigPropertyThreshold t = p.Threshold.Count > 0 ? p.Threshold[0] : null; %>
  <tr><th><%= name %></th>
    <td><input type="checkbox" name="visible_<%= name %>" <%= p.IsVisible ? "checked" : "" %>/></td>
    <td><input name="threshold_<%= name %>" value="<%= t == null ? "" : t.Value.ToString() %>" size="5"/></td>
    <td><input name="color_<%= name %>" value="<%= t == null ? "Red" : Server.HtmlEncode(t.Color) %>" size="8"/></td></tr>
<% } %>
</table>
<input type="submit" value="OK"/> <a href="Default.aspx?queue=<%= Request.QueryString["queue"] %>">&larr;</a>
</form>
</body></html>
