<%@ Page Language="C#" Inherits="SaveVmail" %>
