<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<PGPWebmail.ViewData.ListaCorreosViewData>" %>
<% if (Model.Correos == null) { %><p>No hay borradores.</p><% } else { %>
<table>
    <tr><th>Fecha</th><th>Para</th><th>Asunto</th><th></th></tr>
    <% foreach (Email mail in Model.Correos) { mail.actualizaDesdeColecciones(); %>
    <tr id="borrador<%= mail.EmailId %>">
        <td><%= mail.fecha.ToString("dd/MM/yyyy HH:mm") %></td>
        <td><%= Html.Encode(mail.strPara) %></td>
        <td><%= Html.ActionLink(string.IsNullOrEmpty(mail.asunto) ? "(sin asunto)" : mail.asunto, "Redactar", new { Name = Page.User.Identity.Name, lMailId = mail.EmailId }) %></td>
        <td><button type="button" onclick="borrarBorrador(<%= mail.EmailId %>)">Borrar</button></td>
    </tr>
    <% } %>
</table>
<% } %>
