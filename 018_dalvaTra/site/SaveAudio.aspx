<%@ Page Language="C#" Inherits="SaveAudio" %>
