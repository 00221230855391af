<%@ Page Language="C#" Inherits="BoomCaller" %>
