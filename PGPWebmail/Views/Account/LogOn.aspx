<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Iniciar sesión</h2>
    <form method="post" action="<%= Url.Action("LogOn", "Account") %>">
        <input type="hidden" name="returnUrl" value="<%= Html.Encode(Request.QueryString["ReturnUrl"]) %>" />
        <p>Usuario: <input type="text" name="userName" /></p>
        <p>Contraseña: <input type="password" name="password" /></p>
        <p><input type="submit" value="Entrar" /> <%= Html.ActionLink("Registrarse", "Register") %></p>
    </form>
</asp:Content>
