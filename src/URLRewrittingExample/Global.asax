<%@ Application Codebehind="Global.asax.cs" Inherits="URLRewrittingExample.Global" Language="C#" %>
