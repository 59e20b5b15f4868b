<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<TelvoTec.DocumentManagement.Models.WorkshopViewModel>" %>
<html>
<head><title>Create workshop</title></head>
<body>
    <h2>Create workshop</h2>
    <% using (Html.BeginForm()) { %>
        <p><%= HtmlHelperExtensions.Label(Html, "Name", "Name") %> <%= Html.TextBox("Name") %> <%= Html.ValidationMessage("Name") %></p>
        <p><%= HtmlHelperExtensions.Label(Html, "ManagerId", "Manager") %> <%= Html.DropDownList("ManagerId", Model.ManagerList, "") %> <%= Html.ValidationMessage("ManagerId") %></p>
        <p><%= HtmlHelperExtensions.Label(Html, "TeamId", "Team") %> <%= Html.DropDownList("TeamId", Model.TeamList, "") %> <%= Html.ValidationMessage("TeamId") %></p>
        <p><input type="submit" value="Create" /> <%= Html.ActionLink("Back", "Index") %></p>
    <% } %>
</body>
</html>
