<%@ Application Inherits="MVC3Razor.MvcApplication" Language="C#" %>
