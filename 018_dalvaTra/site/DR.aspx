<%@ Page Language="C#" Inherits="DrHandler" %>
