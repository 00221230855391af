<%@ Page Language="C#" Inherits="WallBoard.Login" %>
<!DOCTYPE html>
<html><head><title><%= Text("Login_Title") %></title><link rel="stylesheet" href="js/wallboard.css"/></head>
<body>
<h1><%= Text("Login_Welcome") %></h1>
<p><%= Text("Login_PleaseLogin") %></p>
<p class="error" id="message"><%= Server.HtmlEncode(Message) %></p>
<form method="post" action="Login.aspx">
  <label><%= Text("Login_Username") %> <input name="username" type="text"/></label><br/>
  <label><%= Text("Login_Password") %> <input name="password" type="password"/></label><br/>
  <label><%= Text("Login_Queue") %> <select name="queue">
  <% for (int i = 0; i < Queues.Count; i++) { %><option value="<%= QueueIDs[i] %>"><%= Server.HtmlEncode(Queues[i].Number + " " + Queues[i].Name) %></option><% } %>
  </select></label><br/>
  <label><input name="remember" type="checkbox"/> <%= Text("Login_RememberMe") %></label><br/>
  <input type="submit" value="<%= Text("Login_Login") %>"/>
</form>
</body></html>
