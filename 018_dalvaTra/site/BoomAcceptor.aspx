<%@ Page Language="C#" Inherits="BoomAcceptor" %>
