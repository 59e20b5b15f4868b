<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage" %>
<html>
<head><title>About</title></head>
<body>
    <h2>About</h2>
    <p>Administration of the users, workshops and teams of the document management.</p>
    <p><%= Html.ActionLink("Home", "Index") %></p>
</body>
</html>
