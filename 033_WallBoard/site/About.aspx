<%@ Page Language="C#" Inherits="WallBoard.About" %>
<html><head><title>Wallboard</title></head>
<body><h1>Wallboard</h1><p>Live queue statistics.</p><a href="Default.aspx">&larr;</a></body></html>
