<%@ Page Language="C#" Inherits="PbxAPI" %>
