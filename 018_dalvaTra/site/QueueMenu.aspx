<%@ Page Language="C#" Inherits="QueueMenu" %>
