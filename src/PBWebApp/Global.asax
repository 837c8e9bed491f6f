<%@ Application Inherits="PBWebApp.Global" Language="C#" %>
