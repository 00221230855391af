<%@ Page Language="C#" Inherits="WallBoard._Default" %>
<!DOCTYPE html>
<html><head><title><%= Text("WallBoard_Title") %></title><link rel="stylesheet" href="js/wallboard.css"/></head>
<body>
<h1><%= Text("Queue_Title") %> <span id="qname"><%= Server.HtmlEncode(Queue.Number + " " + Queue.Name) %></span></h1>
<table id="board" data-queue="<%= QueueID %>" data-port="<%= WebSocketPort %>"
  data-h="<%= Text("Queue_Time_Hours") %>" data-m="<%= Text("Queue_Time_Minutes") %>" data-s="<%= Text("Queue_Time_Seconds") %>">
<% foreach (string name in StatisticNames) { %>
  <tr id="<%= name %>"><th><%= Caption(name) %></th><td>-</td></tr>
<% } %>
</table>
<p><a href="Config.aspx?queue=<%= QueueID %>">Config</a> | <a href="Logout.aspx"><%= Text("Logout_Logout") %></a></p>
<script src="js/wallboard.js"></script>
</body></html>
