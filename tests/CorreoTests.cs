/*
 * Runs two end-to-end tests that send mail through the app and the real SMTP and POP3 servers, and
 * three in-memory tests of the Pop3 library's header decoding and of RxMailMessage parsing and
 * saving. Navegador supplies the logged-in sessions, and Esperar is given the text to wait for on
 * the inbox page. The MIME tests need no app or server and build their input by hand.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Pop3;
using Xunit;

namespace PGPWebmail.Tests
{
    /// <summary>
    /// Sending and receiving through the started app and the real SMTP and POP3 servers,
    /// and the MIME rules they rest on.
    /// </summary>
    public class CorreoTests
    {
        [Fact]
        public void Enviar_LlegaAlDestinatarioConAsuntoYAdjunto()
        {
            string usuarioA, a, usuarioB, b, usuarioC, c;
            Navegador na = Navegador.ConCuenta(out usuarioA, out a);
            Navegador nb = Navegador.ConCuenta(out usuarioB, out b);
            Navegador nc = Navegador.ConCuenta(out usuarioC, out c);
            // C only has to exist as the Cc address, so its session ends at once.
            nc.Get("/Account/LogOff");

            // The account's test mail, sent on adding it, reaches the account's own inbox.
            Assert.Contains("PGPWebmail prueba de envío y recepción", nb.Esperar("/Lectura/Index/" + usuarioB, "PGPWebmail prueba"));

            // The upload answers with JSON whose guid field identifies the file; it becomes the
            // value of the attachment checkbox posted below.
            string ruta = Regex.Match(na.Subir(usuarioA, "informe.txt", "datos del informe"), "\"guid\":\"([^\"]+)\"").Groups[1].Value;
            na.Post("/Redaccion/Redactar/" + usuarioA, "Name", usuarioA, "email.EmailId", "0", "cuentas", a,
                "email.strPara", b, "email.strCopia", c, "email.strCopiaOculta", "", "email.asunto", "Reunión mañana ñandú",
                "email.cuerpo", "Cuerpo: canción", "chkAttachinforme.txt", ruta, "btnEnviar", "Enviar");
            // Being redirected to the sent list, instead of getting the compose page back, means
            // the send succeeded.
            Assert.Equal("/Redaccion/Index/" + usuarioA, na.Redireccion);
            Assert.Contains("Reunión mañana ñandú", na.Get("/Redaccion/Index/" + usuarioA));

            string bandeja = nb.Esperar("/Lectura/Index/" + usuarioB, "Reunión mañana ñandú");
            Assert.Contains("Reunión mañana ñandú", bandeja);
            Assert.Contains("Cuerpo: canción", bandeja);
            Assert.Contains("<td>" + a + "</td>", bandeja);
            // The inbox renders the recipients as the To address, a line break, then "Cc: " and
            // the Cc addresses.
            Assert.Contains(b + "<br />Cc: " + c, bandeja);
            string enlace = Regex.Match(bandeja, "href=\"(/Lectura/Adjunto\\?AdjId=[^\"]+)\">informe.txt<").Groups[1].Value;
            Assert.Equal("datos del informe", nb.Get(enlace));
            na.Get("/Account/LogOff");
            nb.Get("/Account/LogOff");
        }

        [Fact]
        public void Enviar_PuertoSmtpErroneo_MuestraErrorYQuedaBorrador()
        {
            string usuario, direccion;
            // The third argument sets an SMTP port that the test expects to fail, so even the test
            // mail sent on adding the account already reports an error.
            Navegador n = Navegador.ConCuenta(out usuario, out direccion, 2599);
            Assert.Contains("no se pudo enviar el correo de prueba", n.Get("/CuentaCorreo"));
            string pagina = n.Post("/Redaccion/Redactar/" + usuario, "Name", usuario, "email.EmailId", "0", "cuentas", direccion,
                "email.strPara", "x1@pgp.test", "email.asunto", "No sale", "email.cuerpo", "texto", "btnEnviar", "Enviar");
            Assert.Contains("Error en el envío", pagina);
            // After the failed send, the message must still be listed among the drafts.
            Assert.Contains(">No sale<", n.Get("/Redaccion/VerListaBorradores/" + usuario));
            n.Get("/Account/LogOff");
        }

        [Fact]
        public void QuotedString_DecodificaQyB()
        {
            // An encoded word in Q form, where "_" stands for a space and =XX for a UTF-8 byte.
            Assert.Equal("Reunión mañana", new QuotedString("=?utf-8?Q?Reuni=C3=B3n_ma=C3=B1ana?=").DecodeQuoted());
            // Plain text before an encoded word is kept, and this word uses a B form in a Latin-1
            // charset.
            Assert.Equal("Re: ¿qué tal?", new QuotedString("Re: =?iso-8859-1?B?v3F16SB0YWw/?=").DecodeQuoted());
            Assert.Equal("Hola mundo", new QuotedString("=?utf-8?B?SG9sYQ==?= mundo").DecodeQuoted());
            // Two encoded words with no space between them are joined into one text.
            Assert.Equal("ñandúñandú", new QuotedString("=?utf-8?B?w7FhbmTDug==?==?utf-8?B?w7FhbmTDug==?=").DecodeQuoted());
            Assert.Equal("éé", new QuotedString("=?utf-8?Q?=C3=A9=C3=A9?=").DecodeQuoted());
            Assert.Equal("sin codificar", new QuotedString("sin codificar").DecodeQuoted());
        }

        [Fact]
        public void Parse_MultipartConQuotedPrintableYBase64()
        {
            // The boundary parameter sits on a folded continuation line, and the preamble before
            // the first boundary must be ignored. The "=" at a line end is a quoted-printable soft
            // break, so "larga" and "seguida" end up on one line.
            string mime = "From: =?utf-8?Q?Jos=C3=A9?= <jose@pgp.test>\r\nTo: b@pgp.test, c@pgp.test\r\nCc: d@pgp.test\r\n" +
                "Subject: =?utf-8?B?w7FhbmTDug==?=\r\nDate: Mon, 14 Dec 2026 10:00:00 +0000\r\nMIME-Version: 1.0\r\n" +
                "Content-Type: multipart/mixed;\r\n boundary=\"XYZ\"\r\n\r\npreambulo\r\n--XYZ\r\n" +
                "Content-Type: text/plain; charset=utf-8\r\nContent-Transfer-Encoding: quoted-printable\r\n\r\nCanci=C3=B3n larga=\r\n seguida\r\n" +
                "--XYZ\r\nContent-Type: application/octet-stream; name=\"a.bin\"\r\nContent-Transfer-Encoding: base64\r\n" +
                "Content-Disposition: attachment; filename=\"a.bin\"\r\n\r\nAAEC/w==\r\n--XYZ--\r\n";
            RxMailMessage msg = RxMailMessage.Parse(mime);
            Assert.Equal("jose@pgp.test", msg.From.Address);
            Assert.Equal(new[] { "b@pgp.test", "c@pgp.test" }, msg.To.Select(d => d.Address));
            Assert.Equal("d@pgp.test", msg.CC.Single().Address);
            Assert.Equal("ñandú", msg.Subject);
            Assert.Equal("Canción larga seguida", msg.Body);
            // The date header is at +0000; converting to UTC keeps the check independent of the
            // machine's time zone.
            Assert.Equal(new DateTime(2026, 12, 14, 10, 0, 0, DateTimeKind.Utc), msg.DeliveryDate.ToUniversalTime());
            Assert.Equal("a.bin", msg.Attachments.Single().Name);
            MemoryStream datos = new MemoryStream();
            msg.Attachments.Single().ContentStream.CopyTo(datos);
            // The base64 attachment must yield raw bytes, including 255, unchanged.
            Assert.Equal(new byte[] { 0, 1, 2, 255 }, datos.ToArray());
        }

        [Fact]
        public void Save_EscribeMultipartQueParseLee()
        {
            RxMailMessage msg = new RxMailMessage("a@pgp.test", "b@pgp.test", "Año", "Cuerpo ñ");
            msg.Attachments.Add(new System.Net.Mail.Attachment(new MemoryStream(Encoding.UTF8.GetBytes("adjunto")), "x.txt", "text/plain"));
            string fichero = Path.GetTempFileName();
            msg.Save(fichero);
            // Code page 28591 (ISO-8859-1) maps each byte to one character, so the text handed to
            // Parse is the file's bytes one for one.
            string mime = File.ReadAllText(fichero, Encoding.GetEncoding(28591));
            Assert.Contains("Content-Type: multipart/mixed", mime);
            RxMailMessage leido = RxMailMessage.Parse(mime);
            Assert.Equal("Año", leido.Subject);
            Assert.Equal("Cuerpo ñ", leido.Body);
            Assert.Equal("x.txt", leido.Attachments.Single().Name);
        }
    }
}
