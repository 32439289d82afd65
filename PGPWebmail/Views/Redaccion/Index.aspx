<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Enviados (<%= ViewData["TotalRecords"] %>)</h2>
    <% Html.RenderAction("ListaEnviados", new { Name = Page.User.Identity.Name, page = ViewData["PaginationPage"] }); %>
    <% int pagina = (int)ViewData["PaginationPage"]; long total = (long)ViewData["TotalRecords"]; %>
    <% if (pagina > 0) { %><%= Html.ActionLink("Anteriores", "Index", new { Name = Page.User.Identity.Name, page = pagina - 1 }) %><% } %>
    <% if ((pagina + 1) * 50 < total) { %><%= Html.ActionLink("Siguientes", "Index", new { Name = Page.User.Identity.Name, page = pagina + 1 }) %><% } %>
</asp:Content>
