<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html>
<head><title>Administration</title></head>
<body>
    <h2>Administration</h2>
    <ul>
        <li><%= Html.ActionLink("Create user", "CreateUser") %></li>
        <li><%= Html.ActionLink("Create workshop", "CreateWorkshop") %></li>
        <li><%= Html.ActionLink("Create team", "CreateTeam") %></li>
    </ul>
    <p><%= Html.ActionLink("Home", "Index", "Home") %></p>
</body>
</html>
