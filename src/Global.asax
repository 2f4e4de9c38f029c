<%@ Application Codebehind="Global.asax.cs" Inherits="LoginScreenDemo.MvcApplication" Language="C#" %>
