<%@ Page Language="C#" Inherits="SaveRecording" %>
