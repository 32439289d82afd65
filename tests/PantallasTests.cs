/*
 * Exercises the screens end to end through Navegador against the running app. Each test registers
 * users with random names so that runs do not collide. The tests then check redirects, page text
 * and JSON results for log on, mail account management, draft handling and isolation between
 * users.
 */
using System.Text.RegularExpressions;
using Xunit;

namespace PGPWebmail.Tests
{
    /// <summary>
    /// The screens (log on, register, accounts, drafts) through the started app, as a browser uses them.
    /// </summary>
    public class PantallasTests
    {
        [Fact]
        public void Registro_Entrada_Salida()
        {
            Navegador n = new Navegador();
            // Without a session, both compose pages redirect to the log on page.
            n.Get("/Redaccion/Index/nadie");
            Assert.StartsWith("/Account/LogOn", n.Redireccion);
            n.Get("/Redaccion/ListaEnviados/nadie");
            Assert.StartsWith("/Account/LogOn", n.Redireccion);

            string usuario = "u" + System.Guid.NewGuid().ToString("N").Substring(0, 10);
            n.Post("/Account/Register", "userName", usuario, "password", "pw", "confirmPassword", "pw");
            // Registration logs the user in and sends them to the account list, whose header names
            // them.
            Assert.EndsWith("/CuentaCorreo", n.Redireccion);
            Assert.Contains("Salir (" + usuario + ")", n.Get("/CuentaCorreo"));

            // After logging off, the same cookie container no longer grants access.
            n.Get("/Account/LogOff");
            n.Get("/CuentaCorreo");
            Assert.StartsWith("/Account/LogOn", n.Redireccion);

            // A repeated user name is rejected even with a different password, and a wrong
            // password fails log on.
            Assert.Contains("Ya existe en el sistema un usuario con ese mismo nombre de registro",
                n.Post("/Account/Register", "userName", usuario, "password", "x", "confirmPassword", "x"));
            Assert.Contains("no son correctos", n.Post("/Account/LogOn", "userName", usuario, "password", "mala"));
            // A valid log on with returnUrl redirects exactly there.
            n.Post("/Account/LogOn", "userName", usuario, "password", "pw", "returnUrl", "/CuentaCorreo");
            Assert.Equal("/CuentaCorreo", n.Redireccion);
        }

        [Fact]
        public void Cuentas_AltaErroresYBaja()
        {
            Navegador n = new Navegador();
            string usuario = "u" + System.Guid.NewGuid().ToString("N").Substring(0, 10);
            n.Post("/Account/Register", "userName", usuario, "password", "pw", "confirmPassword", "pw");

            // A user with no mail account is sent to the account list both when opening a message
            // and when saving one.
            n.Get("/Redaccion/Redactar/" + usuario);
            Assert.EndsWith("/CuentaCorreo", n.Redireccion);
            n.Post("/Redaccion/Redactar/" + usuario, "Name", usuario, "email.EmailId", "0", "email.asunto", "s", "email.cuerpo", "c", "btnGuardar", "Guardar");
            Assert.EndsWith("/CuentaCorreo", n.Redireccion);

            // An address without "@" is refused.
            Assert.Contains("La dirección de correo no es válida", n.Post("/CuentaCorreo/Crear", "direccion", "sin-arroba", "popHost", "127.0.0.1", "smtpHost", "127.0.0.1"));

            string direccion = usuario + "@pgp.test";
            // A valid account produces a test mail notice and a table row, and creating the same
            // address again is refused.
            n.Post("/CuentaCorreo/Crear", "direccion", direccion, "usuario", direccion, "contrasena", "secreto", "popHost", "127.0.0.1", "popPuerto", "110", "smtpHost", "127.0.0.1", "smtpPuerto", "25");
            string lista = n.Get("/CuentaCorreo");
            Assert.Contains("Se ha enviado un correo de prueba a " + direccion, lista);
            Assert.Contains("<td>" + direccion + "</td>", lista);
            Assert.Contains("Ya existe una cuenta de correo con esa misma dirección de email",
                n.Post("/CuentaCorreo/Crear", "direccion", direccion, "popHost", "127.0.0.1", "smtpHost", "127.0.0.1"));

            // The account id is taken from the delete link in the list, so the test removes
            // exactly this account.
            string id = Regex.Match(lista, @"/CuentaCorreo/Borrar\?id=(\d+)").Groups[1].Value;
            n.Post("/CuentaCorreo/Borrar?id=" + id);
            lista = n.Get("/CuentaCorreo");
            Assert.Contains("Cuenta borrada.", lista);
            Assert.DoesNotContain("<td>" + direccion + "</td>", lista);
        }

        [Fact]
        public void Borradores_GuardarReabrirQuitarAdjuntoBorrarYDescartar()
        {
            string usuario, direccion;
            Navegador n = Navegador.ConCuenta(out usuario, out direccion);
            // The upload replies with JSON whose "guid" field holds the stored path under the
            // user's upload folder.
            string ruta = Regex.Match(n.Subir(usuario, "nota.txt", "hola"), "\"guid\":\"([^\"]+)\"").Groups[1].Value;
            Assert.Contains("/Attachments/Uploads/" + usuario + "/", ruta);

            // EmailId 0 saves a new draft. A chkAttach field named after the file and holding its
            // path attaches the upload.
            string pagina = n.Post("/Redaccion/Redactar/" + usuario, "Name", usuario, "email.EmailId", "0", "cuentas", direccion,
                "email.strPara", "x1@pgp.test; Otro <x2@pgp.test>", "email.strCopia", "", "email.strCopiaOculta", "",
                "email.asunto", "Borrador", "email.cuerpo", "texto", "chkAttachnota.txt", ruta, "btnGuardar", "Guardar");
            // The returned form carries the id assigned to the saved draft.
            string id = Regex.Match(pagina, "name=\"email.EmailId\" value=\"(\\d+)\"").Groups[1].Value;
            Assert.NotEqual("0", id);

            pagina = n.Get("/Redaccion/Redactar/" + usuario + "?lMailId=" + id);
            // On reopening, recipients given as "x1; Otro <x2>" come back as bare addresses joined
            // by a comma and a space.
            Assert.Contains("value=\"x1@pgp.test, x2@pgp.test\"", pagina);
            Assert.Contains("name=\"chkAttachnota.txt\"", pagina);

            // Saving the same id without the chkAttach field drops the attachment, and no file
            // remains at its path.
            pagina = n.Post("/Redaccion/Redactar/" + usuario, "Name", usuario, "email.EmailId", id, "cuentas", direccion,
                "email.strPara", "x1@pgp.test", "email.asunto", "Borrador", "email.cuerpo", "texto", "btnGuardar", "Guardar");
            Assert.DoesNotContain("name=\"chkAttachnota.txt\"", pagina);
            Assert.False(System.IO.File.Exists(ruta));
            Assert.Contains("lMailId=" + id, n.Get("/Redaccion/VerListaBorradores/" + usuario));

            // Deleting returns JSON success, and the draft then leaves the list.
            Assert.Contains("\"success\":true", n.Post("/Redaccion/BorrarBorrador/" + usuario, "id", id));
            Assert.DoesNotContain("lMailId=" + id, n.Get("/Redaccion/VerListaBorradores/" + usuario));

            pagina = n.Post("/Redaccion/Redactar/" + usuario, "Name", usuario, "email.EmailId", "0", "cuentas", direccion,
                "email.strPara", "x1@pgp.test", "email.asunto", "Otro", "email.cuerpo", "texto", "btnGuardar", "Guardar");
            id = Regex.Match(pagina, "name=\"email.EmailId\" value=\"(\\d+)\"").Groups[1].Value;
            // Discarding redirects to the reading page and also removes the draft.
            n.Post("/Redaccion/Redactar/" + usuario, "Name", usuario, "email.EmailId", id, "btnDescartar", "Descartar");
            Assert.Equal("/Lectura/Index/" + usuario, n.Redireccion);
            Assert.DoesNotContain("lMailId=" + id, n.Get("/Redaccion/VerListaBorradores/" + usuario));
            n.Get("/Account/LogOff");
        }

        [Fact]
        public void Borradores_DeOtroUsuario_NiSeVenNiSeTocan()
        {
            string usuario, direccion, otro, otraDireccion;
            Navegador n = Navegador.ConCuenta(out usuario, out direccion);
            Navegador o = Navegador.ConCuenta(out otro, out otraDireccion);
            string ajena = Regex.Match(o.Subir(otro, "ajena.txt", "de otro"), "\"guid\":\"([^\"]+)\"").Groups[1].Value;
            // A path from the other user's upload folder is not attached to this user's draft.
            string pagina = n.Post("/Redaccion/Redactar/" + usuario, "Name", usuario, "email.EmailId", "0", "cuentas", direccion,
                "email.strPara", "x1@pgp.test", "email.asunto", "Privado", "email.cuerpo", "solo mío", "chkAttachajena.txt", ajena, "btnGuardar", "Guardar");
            Assert.DoesNotContain("chkAttachajena.txt", pagina);
            string id = Regex.Match(pagina, "name=\"email.EmailId\" value=\"(\\d+)\"").Groups[1].Value;

            // The other session, with either user name in the URL, can neither list, open, delete,
            // discard nor overwrite the draft. The final check shows the subject unchanged.
            Assert.DoesNotContain("Privado", o.Get("/Redaccion/ListaBorradores/" + usuario));
            Assert.DoesNotContain("solo mío", o.Get("/Redaccion/Redactar/" + otro + "?lMailId=" + id));
            Assert.Contains("\"success\":false", o.Post("/Redaccion/BorrarBorrador/" + otro, "id", id));
            o.Post("/Redaccion/Redactar/" + otro, "Name", otro, "email.EmailId", id, "btnDescartar", "Descartar");
            o.Post("/Redaccion/Redactar/" + otro, "Name", otro, "email.EmailId", id, "cuentas", otraDireccion,
                "email.strPara", "x1@pgp.test", "email.asunto", "Cambiado", "email.cuerpo", "otro texto", "btnGuardar", "Guardar");
            Assert.Contains(">Privado<", n.Get("/Redaccion/VerListaBorradores/" + usuario));
            n.Get("/Account/LogOff");
            o.Get("/Account/LogOff");
        }
    }
}
