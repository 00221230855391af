<%@ Page Language="C#" Inherits="CBN" %>
