<%@ Page Language="C#" Inherits="System.Web.Mvc.ViewPage<TelvoTec.DocumentManagement.Models.UserViewModel>" %>
<html>
<head><title>Create user</title></head>
<body>
    <h2>Create user</h2>
    <% using (Html.BeginForm()) { %>
        <p><%= HtmlHelperExtensions.Label(Html, "Username", "User name") %> <%= Html.TextBox("Username") %> <%= Html.ValidationMessage("Username") %></p>
        <p><%= HtmlHelperExtensions.Label(Html, "Firstname", "First name") %> <%= Html.TextBox("Firstname") %></p>
        <p><%= HtmlHelperExtensions.Label(Html, "Lastname", "Last name") %> <%= Html.TextBox("Lastname") %></p>
        <p><%= HtmlHelperExtensions.Label(Html, "Email", "E-mail") %> <%= Html.TextBox("Email") %> <%= Html.ValidationMessage("Email") %></p>
        <p><%= HtmlHelperExtensions.Label(Html, "Password", "Password") %> <%= Html.Password("Password") %> <%= Html.ValidationMessage("Password") %></p>
        <p><%= HtmlHelperExtensions.Label(Html, "PasswordConfirm", "Confirm password") %> <%= Html.Password("PasswordConfirm") %> <%= Html.ValidationMessage("PasswordConfirm") %></p>
        <p><%= HtmlHelperExtensions.Label(Html, "UserLevel", "Level") %>
            <select id="UserLevel" name="UserLevel">
            <% foreach (UserLevels level in Enum.GetValues(typeof(UserLevels))) { %>
                <option value="<%= (int)level %>"<%= (int)level == Model.UserLevel ? " selected=\"selected\"" : "" %>><%= level %></option>
            <% } %>
            </select></p>
        <p><%= HtmlHelperExtensions.Label(Html, "WorkshopID", "Workshop") %> <%= Html.DropDownList("WorkshopID", Model.WorkshopList, "") %> <%= Html.ValidationMessage("WorkshopID") %></p>
        <p><input type="submit" value="Create" /> <%= Html.ActionLink("Back", "Index") %></p>
    <% } %>
</body>
</html>
