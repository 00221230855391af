<%@ Page Language="C#" Inherits="VmailMenu" %>
