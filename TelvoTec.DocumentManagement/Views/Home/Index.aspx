<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html>
<head><title>Home</title></head>
<body>
    <h2><%= Html.Encode(ViewData["Message"]) %></h2>
    <p><%= Html.ActionLink("About", "About") %> | <%= Html.ActionLink("Administration", "Index", "Administration") %></p>
</body>
</html>
