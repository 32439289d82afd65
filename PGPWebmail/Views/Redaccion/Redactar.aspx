<%@ Page Language="C#" MasterPageFile="~/Views/Shared/Site.Master" Inherits="System.Web.Mvc.ViewPage<PGPWebmail.ViewData.RedaccionViewData>" %>
<asp:Content ContentPlaceHolderID="MainContent" runat="server">
    <h2>Redactar</h2>
    <% if (!string.IsNullOrEmpty(Model.DireccionesSinClave)) { %>
    <p>Sin clave PGP pública (no podrán leerlo cifrado): <%= Html.Encode(Model.DireccionesSinClave) %></p>
    <% } %>
    <form id="redaccion" method="post" action="<%= Url.Action("Redactar", new { Name = Page.User.Identity.Name }) %>">
        <input type="hidden" name="Name" value="<%= Html.Encode(Page.User.Identity.Name) %>" />
        <input type="hidden" name="email.EmailId" value="<%= Model.email.EmailId %>" />
        <p>De: <%= Html.DropDownList("cuentas", (SelectList)Model.cuentas) %></p>
        <p>Para: <input type="text" name="email.strPara" size="80" value="<%= Html.Encode(Model.email.strPara) %>" /></p>
        <p>Cc: <input type="text" name="email.strCopia" size="80" value="<%= Html.Encode(Model.email.strCopia) %>" /></p>
        <p>Cco: <input type="text" name="email.strCopiaOculta" size="80" value="<%= Html.Encode(Model.email.strCopiaOculta) %>" /></p>
        <p>Asunto: <input type="text" name="email.asunto" size="80" value="<%= Html.Encode(Model.email.asunto) %>" /></p>
        <p><textarea name="email.cuerpo" rows="15" cols="80"><%= Html.Encode(Model.email.cuerpo) %></textarea></p>
        <div id="adjuntos">
            <% foreach (FicheroAdjunto adjunto in Model.email.adjuntos) { %>
            <label><input type="checkbox" name="chkAttach<%= Html.Encode(adjunto.nombre) %>" value="<%= Html.Encode(adjunto.ruta) %>" checked="checked" /> <%= Html.Encode(adjunto.nombre) %></label><br />
            <% } %>
        </div>
        <p>
            <input type="submit" name="btnEnviar" value="Enviar" />
            <input type="submit" name="btnGuardar" value="Guardar" />
            <input type="submit" name="btnDescartar" value="Descartar" />
            <input type="submit" name="btnCifrar" value="Cifrar" />
            <input type="submit" name="btnFirmar" value="Firmar" />
            <input type="submit" name="btnCifrarFirmar" value="Cifrar y firmar" />
        </p>
    </form>
    <form method="post" enctype="multipart/form-data" target="subida" action="<%= Url.Action("AjaxUpload", "Redaccion") %>">
        <input type="hidden" name="Name" value="<%= Html.Encode(Page.User.Identity.Name) %>" />
        Adjuntar: <input type="file" name="file" /> <input type="submit" value="Subir" /> <span id="estadoSubida"></span>
    </form>
    <iframe name="subida" id="subida" style="display:none"></iframe>
    <script>
        document.getElementById("subida").onload = function () {
            var area = this.contentDocument.getElementsByTagName("textarea")[0];
            if (!area) return;
            var respuesta = JSON.parse(area.value);
            document.getElementById("estadoSubida").textContent = respuesta.message;
            if (!respuesta.guid) return;
            var etiqueta = document.createElement("label");
            var casilla = document.createElement("input");
            casilla.type = "checkbox"; casilla.checked = true;
            casilla.name = "chkAttach" + respuesta.nombre; casilla.value = respuesta.guid;
            etiqueta.appendChild(casilla);
            etiqueta.appendChild(document.createTextNode(" " + respuesta.nombre));
            document.getElementById("adjuntos").appendChild(etiqueta);
            document.getElementById("adjuntos").appendChild(document.createElement("br"));
        };
    </script>
</asp:Content>
