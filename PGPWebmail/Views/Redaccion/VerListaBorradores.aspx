<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Borradores (<%= ViewData["TotalRecords"] %>)</h2>
    <% int pagina = Request.QueryString["page"] == null ? 0 : int.Parse(Request.QueryString["page"]); long total = (long)ViewData["TotalRecords"]; %>
    <% Html.RenderAction("ListaBorradores", new { Name = Page.User.Identity.Name, page = pagina }); %>
    <% if (pagina > 0) { %><%= Html.ActionLink("Anteriores", "VerListaBorradores", new { Name = Page.User.Identity.Name, page = pagina - 1 }) %><% } %>
    <% if ((pagina + 1) * 50 < total) { %><%= Html.ActionLink("Siguientes", "VerListaBorradores", new { Name = Page.User.Identity.Name, page = pagina + 1 }) %><% } %>
    <script>
        function borrarBorrador(id) {
            var peticion = new XMLHttpRequest();
            peticion.open("POST", "<%= Url.Action("BorrarBorrador", new { Name = Page.User.Identity.Name }) %>");
            peticion.setRequestHeader("Content-Type", "application/x-www-form-urlencoded");
            peticion.onload = function () {
                var respuesta = JSON.parse(peticion.responseText);
                if (respuesta.success) document.getElementById("borrador" + respuesta.id).remove();
                else alert("No se pudo borrar el borrador.");
            };
            peticion.send("id=" + id);
        }
    </script>
</asp:Content>
