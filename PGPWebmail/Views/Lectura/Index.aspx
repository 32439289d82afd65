<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<IEnumerable<PGPWebmail.Models.Email>>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Bandeja de entrada (<%= ViewData["TotalRecords"] %>)</h2>
    <% if (Model == null) { %><p>No hay correo recibido.</p><% } else { %>
    <table>
        <tr><th>Fecha</th><th>De</th><th>Para / Cc</th><th>Asunto</th><th>Mensaje</th></tr>
        <% foreach (Email mail in Model) { mail.actualizaDesdeColecciones(); %>
        <tr>
            <td><%= mail.fecha.ToString("dd/MM/yyyy HH:mm") %></td>
            <td><%= Html.Encode(mail.remite != null ? mail.remite.direccion : "") %></td>
            <td><%= Html.Encode(mail.strPara) %><% if (!string.IsNullOrEmpty(mail.strCopia)) { %><br />Cc: <%= Html.Encode(mail.strCopia) %><% } %></td>
            <td><%= Html.Encode(mail.asunto) %></td>
            <td><pre><%= Html.Encode(mail.cuerpo) %></pre>
                <% foreach (FicheroAdjunto adjunto in mail.adjuntos) { %>
                <%= Html.ActionLink(adjunto.nombre ?? "adjunto", "Adjunto", new { AdjId = adjunto.guid }) %>
                <% } %></td>
        </tr>
        <% } %>
    </table>
    <% } %>
    <% int pagina = (int)ViewData["PaginationPage"]; long total = (long)ViewData["TotalRecords"]; %>
    <% if (pagina > 0) { %><%= Html.ActionLink("Anteriores", "Index", new { page = pagina - 1 }) %><% } %>
    <% if ((pagina + 1) * 50 < total) { %><%= Html.ActionLink("Siguientes", "Index", new { page = pagina + 1 }) %><% } %>
</asp:Content>
