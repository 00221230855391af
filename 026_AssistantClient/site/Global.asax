<%@ Application Language="C#" Inherits="AssistantClient.Web.Global" %>
