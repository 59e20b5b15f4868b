<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<TelvoTec.DocumentManagement.Models.TeamViewModel>" %>
<html>
<head><title>Create team</title></head>
<body>
    <h2>Create team</h2>
    <% using (Html.BeginForm()) { %>
        <p><%= HtmlHelperExtensions.Label(Html, "Name", "Name") %> <%= Html.TextBox("Name") %> <%= Html.ValidationMessage("Name") %></p>
        <p><%= HtmlHelperExtensions.Label(Html, "ManagerId", "Manager") %> <%= Html.DropDownList("ManagerId", Model.ManagerList, "") %> <%= Html.ValidationMessage("ManagerId") %></p>
        <p><input type="submit" value="Create" /> <%= Html.ActionLink("Back", "Index") %></p>
    <% } %>
</body>
</html>
