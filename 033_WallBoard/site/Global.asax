<%@ Application Language="C#" Inherits="WallBoard.Global" %>
