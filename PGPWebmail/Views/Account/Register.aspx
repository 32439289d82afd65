<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Registro</h2>
    <form method="post" action="<%= Url.Action("Register", "Account") %>">
        <p>Usuario: <input type="text" name="userName" /></p>
        <p>Nombre: <input type="text" name="nombre" /> Apellidos: <input type="text" name="apellidos" /></p>
        <p>Contraseña: <input type="password" name="password" /></p>
        <p>Repita la contraseña: <input type="password" name="confirmPassword" /></p>
        <p><input type="submit" value="Registrarse" /></p>
    </form>
</asp:Content>
