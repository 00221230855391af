<%@ Page Language="C#" Inherits="GetPrompt" %>
