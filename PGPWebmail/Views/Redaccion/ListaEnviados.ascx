<%@ Control Language="C#" Inherits="System.Web.Mvc.ViewUserControl<PGPWebmail.ViewData.ListaCorreosViewData>" %>
<% if (Model.Correos == null) { %><p>No hay correos enviados.</p><% } else { %>
<table>
    <tr><th>Fecha</th><th>De</th><th>Para</th><th>Asunto</th><th>Mensaje</th></tr>
    <% foreach (Email mail in Model.Correos) { mail.actualizaDesdeColecciones(); %>
    <tr>
        <td><%= mail.fecha.ToString("dd/MM/yyyy HH:mm") %></td>
        <td><%= Html.Encode(mail.remite != null ? mail.remite.direccion : "") %></td>
        <td><%= Html.Encode(mail.strPara) %></td>
        <td><%= Html.Encode(mail.asunto) %></td>
        <td><pre><%= Html.Encode(mail.cuerpo) %></pre></td>
    </tr>
    <% } %>
</table>
<% } %>
