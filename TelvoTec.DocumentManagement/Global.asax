<%@ Application Inherits="TelvoTec.DocumentManagement.MvcApplication" Language="C#" %>
