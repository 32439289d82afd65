<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<PGPWebmail.ViewData.CuentasCorreoViewData>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Cuentas de correo</h2>
    <% if (Model.cuentas == null) { %>
    <p>No tiene cuentas de correo. Añada una para poder redactar.</p>
    <% } else { %>
    <table>
        <tr><th>Dirección</th><th>Nombre</th><th>POP3</th><th>SMTP</th><th>Claves PGP</th><th></th></tr>
        <% foreach (CuentaCorreo cuenta in Model.cuentas) { %>
        <tr>
            <td><%= Html.Encode(cuenta) %></td>
            <td><%= Html.Encode(cuenta.nombre) %></td>
            <td><%= Html.Encode(cuenta.POPServer.host + ":" + cuenta.POPServer.puerto) %></td>
            <td><%= Html.Encode(cuenta.SMTPServer.host + ":" + cuenta.SMTPServer.puerto) %></td>
            <td>
                <% if (cuenta.EmailAddr.clavePGP != null) { %>Creadas<% } %>
                <form method="post" action="<%= Url.Action("CrearClaves", new { id = cuenta.CuentaId }) %>">
                    Frase de paso: <input type="password" name="passphrase" /> <input type="submit" value="Crear claves PGP" />
                </form>
            </td>
            <td><form method="post" action="<%= Url.Action("Borrar", new { id = cuenta.CuentaId }) %>"><input type="submit" value="Borrar" /></form></td>
        </tr>
        <% } %>
    </table>
    <% } %>
    <h3>Añadir cuenta</h3>
    <form method="post" action="<%= Url.Action("Crear") %>">
        <p>Dirección: <input type="text" name="direccion" /> Nombre: <input type="text" name="nombre" /></p>
        <p>Usuario: <input type="text" name="usuario" /> Contraseña: <input type="password" name="contrasena" /></p>
        <p>Servidor POP3: <input type="text" name="popHost" /> Puerto: <input type="text" name="popPuerto" value="110" /></p>
        <p>Servidor SMTP: <input type="text" name="smtpHost" /> Puerto: <input type="text" name="smtpPuerto" value="25" />
            <label><input type="checkbox" name="smtpSSL" value="true" /> SSL</label>
            <label><input type="checkbox" name="smtpAutenticacion" value="true" /> Requiere autenticación</label></p>
        <p><input type="submit" value="Añadir cuenta" /></p>
    </form>
</asp:Content>
