/*
 * Extends MailMessage with a delivery date and three conversions. Parse reads a raw message as
 * received over POP3, the explicit cast builds a message from a stored Email, and Save writes a
 * message out as MIME text. Parse splits headers from body with Separar and fills From, To, Cc,
 * Subject and Date. LeerParte then walks the body, recursing into multipart sections, using a text
 * part as the body and turning the other parts into attachments. Strings stand for one byte per
 * character until a charset is applied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Mime;
using System.Text;
using System.Text.RegularExpressions;
using PGPWebmail.Models;

namespace Pop3
{
    /// <summary>
    /// Mensaje de correo que se lee de MIME (recepción POP3), se crea desde un Email (envío, firma y
    /// cifrado) y se guarda como MIME.
    /// </summary>
    public class RxMailMessage : MailMessage
    {
        private static readonly Encoding latin1 = Encoding.GetEncoding(28591);

        public DateTime DeliveryDate { get; set; }

        public RxMailMessage()
        {
            // A message created or parsed without a date keeps the time it was constructed.
            DeliveryDate = DateTime.Now;
        }

        public RxMailMessage(string from, string to, string subject, string body)
            : base(from, to, subject, body)
        {
            DeliveryDate = DateTime.Now;
            SubjectEncoding = BodyEncoding = Encoding.UTF8;
        }

        public static explicit operator RxMailMessage(Email email)
        {
            // A null subject or body becomes an empty string.
            RxMailMessage msg = new RxMailMessage { Subject = email.asunto ?? "", Body = email.cuerpo ?? "", DeliveryDate = email.fecha };
            msg.SubjectEncoding = msg.BodyEncoding = Encoding.UTF8;
            if (email.remite != null)
                msg.From = new MailAddress(email.remite.direccion);
            foreach (EmailAddr dir in email.para) msg.To.Add(dir.direccion);
            foreach (EmailAddr dir in email.copia) msg.CC.Add(dir.direccion);
            foreach (EmailAddr dir in email.copiaOculta) msg.Bcc.Add(dir.direccion);
            foreach (FicheroAdjunto adj in email.adjuntos)
            {
                // The whole file is read into a MemoryStream, so the attachment does not hold the
                // file open. The name falls back to the file's own name.
                Attachment adjunto = new Attachment(new MemoryStream(File.ReadAllBytes(adj.ruta)), adj.nombre ?? Path.GetFileName(adj.ruta));
                // Without a stored type, the attachment keeps the type set by the Attachment
                // constructor.
                if (!string.IsNullOrEmpty(adj.contentType)) adjunto.ContentType.MediaType = adj.contentType;
                msg.Attachments.Add(adjunto);
            }
            return msg;
        }

        /// <summary>
        /// Escribe el mensaje como MIME: cabeceras y, con adjuntos, un cuerpo multipart/mixed.
        /// </summary>
        public void Save(string path)
        {
            StringBuilder sb = new StringBuilder();
            if (From != null) sb.Append("From: ").Append(From.ToString()).Append("\r\n");
            if (To.Count > 0) sb.Append("To: ").Append(To.ToString()).Append("\r\n");
            if (CC.Count > 0) sb.Append("Cc: ").Append(CC.ToString()).Append("\r\n");
            // The subject is always written as one UTF-8 base64 encoded word, so "Hola" becomes
            // =?utf-8?B?SG9sYQ==?=.
            sb.Append("Subject: =?utf-8?B?").Append(Convert.ToBase64String(Encoding.UTF8.GetBytes(Subject ?? ""))).Append("?=\r\n");
            // The date is converted to UTC so the zone can be written as +0000. The invariant
            // culture keeps the day and month names in English.
            sb.Append("Date: ").Append(DeliveryDate.ToUniversalTime().ToString("ddd, dd MMM yyyy HH:mm:ss +0000", System.Globalization.CultureInfo.InvariantCulture)).Append("\r\n");
            sb.Append("MIME-Version: 1.0\r\n");
            // The body is always UTF-8 in base64, so the body part is pure ASCII.
            string cuerpo = "Content-Type: " + (IsBodyHtml ? "text/html" : "text/plain") + "; charset=utf-8\r\nContent-Transfer-Encoding: base64\r\n\r\n"
                + Base64(Encoding.UTF8.GetBytes(Body ?? ""));
            if (Attachments.Count == 0)
                sb.Append(cuerpo);
            else
            {
                // A new Guid makes each boundary unique. Because base64 output never contains "-"
                // or "_", the encoded parts cannot contain the boundary.
                string frontera = "----=_Part_" + Guid.NewGuid().ToString("N");
                sb.Append("Content-Type: multipart/mixed; boundary=\"").Append(frontera).Append("\"\r\n\r\n");
                sb.Append("--").Append(frontera).Append("\r\n").Append(cuerpo);
                foreach (Attachment adj in Attachments)
                {
                    MemoryStream datos = new MemoryStream();
                    // Rewinding first lets Save run more than once. Parse and the cast both build
                    // attachments over a MemoryStream, which supports seeking.
                    adj.ContentStream.Position = 0;
                    adj.ContentStream.CopyTo(datos);
                    sb.Append("--").Append(frontera).Append("\r\n");
                    sb.Append("Content-Type: ").Append(adj.ContentType.MediaType).Append("; name=\"").Append(adj.Name).Append("\"\r\n");
                    sb.Append("Content-Transfer-Encoding: base64\r\n");
                    sb.Append("Content-Disposition: attachment; filename=\"").Append(adj.Name).Append("\"\r\n\r\n");
                    sb.Append(Base64(datos.ToArray()));
                }
                // The closing delimiter ends with "--" after the boundary.
                sb.Append("--").Append(frontera).Append("--\r\n");
            }
            // Latin-1 writes each character as a single byte.
            File.WriteAllText(path, sb.ToString(), latin1);
        }

        private static string Base64(byte[] datos)
        {
            // Base64 text is broken into 76-character lines with CRLF, and the result ends in
            // exactly one CRLF. For example, 100 characters give one line of 76 and one of 24.
            // Empty data gives just CRLF.
            return Regex.Replace(Convert.ToBase64String(datos), ".{76}", "$0\r\n").TrimEnd('\r', '\n') + "\r\n";
        }

        /// <summary>
        /// Lee un mensaje MIME tal como llega por POP3 (un carácter por byte).
        /// </summary>
        public static RxMailMessage Parse(string mime)
        {
            RxMailMessage msg = new RxMailMessage();
            Dictionary<string, string> cabeceras;
            string cuerpo;
            Separar(mime, out cabeceras, out cuerpo);

            string valor;
            // Only the first From address is kept. Header names match in any case, because Separar
            // builds a case-insensitive dictionary.
            if (cabeceras.TryGetValue("from", out valor))
                msg.From = Direcciones(valor).FirstOrDefault();
            if (cabeceras.TryGetValue("to", out valor))
                foreach (MailAddress dir in Direcciones(valor)) msg.To.Add(dir);
            if (cabeceras.TryGetValue("cc", out valor))
                foreach (MailAddress dir in Direcciones(valor)) msg.CC.Add(dir);
            if (cabeceras.TryGetValue("subject", out valor))
                msg.Subject = Decodificar(valor);
            DateTime fecha;
            // A trailing comment such as "(UTC)" is removed before parsing with the invariant
            // culture. An unreadable date leaves the parse time in place.
            if (cabeceras.TryGetValue("date", out valor) && DateTime.TryParse(Regex.Replace(valor, @"\s*\(.*\)\s*$", ""), System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out fecha))
                msg.DeliveryDate = fecha;
            LeerParte(msg, cabeceras, cuerpo);
            return msg;
        }

        private static void LeerParte(RxMailMessage msg, Dictionary<string, string> cabeceras, string cuerpo)
        {
            string tipo;
            // A part with no Content-Type counts as text/plain.
            if (!cabeceras.TryGetValue("content-type", out tipo)) tipo = "text/plain";
            // The media type is the text before the first ";", trimmed and lower-cased.
            string mediaType = tipo.Split(';')[0].Trim().ToLowerInvariant();

            if (mediaType.StartsWith("multipart/"))
            {
                // Without a boundary parameter, the whole multipart part is skipped.
                string frontera = Parametro(tipo, "boundary");
                if (frontera == null) return;
                // Splitting on "--boundary" leaves the preamble in element 0, which the loop skips
                // by starting at 1. The closing delimiter leaves an element that starts with "--",
                // where the loop stops.
                string[] partes = cuerpo.Split(new[] { "--" + frontera }, StringSplitOptions.None);
                for (int i = 1; i < partes.Length; i++)
                {
                    if (partes[i].StartsWith("--")) break;
                    Dictionary<string, string> cabParte;
                    string cuerpoParte;
                    // The line break before a delimiter belongs to the delimiter.
                    string parte = partes[i].EndsWith("\r\n") ? partes[i].Substring(0, partes[i].Length - 2) : partes[i];
                    // Line breaks left over from the delimiter line are trimmed first. Each
                    // section is read recursively, so nested multiparts are flattened into this
                    // one message.
                    Separar(parte.TrimStart('\r', '\n'), out cabParte, out cuerpoParte);
                    LeerParte(msg, cabParte, cuerpoParte);
                }
                return;
            }

            string codificacion;
            cabeceras.TryGetValue("content-transfer-encoding", out codificacion);
            // A missing transfer encoding is treated like 7bit and handled by the last case of
            // DecodificarCuerpo.
            byte[] datos = DecodificarCuerpo(cuerpo, (codificacion ?? "").Trim().ToLowerInvariant());

            string disposicion;
            cabeceras.TryGetValue("content-disposition", out disposicion);
            // A filename in Content-Disposition wins over a name parameter in Content-Type.
            string nombre = Parametro(disposicion ?? "", "filename") ?? Parametro(tipo, "name");
            // A part is an attachment if it carries either name or if its disposition starts with
            // "attachment".
            bool esAdjunto = nombre != null || (disposicion ?? "").Trim().ToLowerInvariant().StartsWith("attachment");

            // A text part becomes the body when the body is still empty, or when it is text/plain
            // and the current body is HTML. For example, with text/plain followed by text/html,
            // the plain text stays and the HTML part matches neither branch, so it is dropped.
            if (!esAdjunto && mediaType.StartsWith("text/") && (string.IsNullOrEmpty(msg.Body) || (msg.IsBodyHtml && mediaType == "text/plain")))
            {
                Encoding juego;
                // A missing charset means us-ascii, and an unknown charset name falls back to
                // Latin-1. A leading byte-order mark is removed.
                try { juego = Encoding.GetEncoding(Parametro(tipo, "charset") ?? "us-ascii"); }
                catch { juego = latin1; }
                msg.Body = juego.GetString(datos).TrimStart('\uFEFF');
                msg.IsBodyHtml = mediaType == "text/html";
            }
            else if (esAdjunto || !mediaType.StartsWith("text/"))
            {
                // A non-text part without a name still becomes an attachment, named "adjunto".
                // Encoded-word names are decoded first.
                msg.Attachments.Add(new Attachment(new MemoryStream(datos), Decodificar(nombre ?? "adjunto"), mediaType));
            }
        }

        private static byte[] DecodificarCuerpo(string cuerpo, string codificacion)
        {
            // Every character outside the base64 alphabet, line breaks included, is removed before
            // decoding.
            if (codificacion == "base64")
                return Convert.FromBase64String(Regex.Replace(cuerpo, @"[^A-Za-z0-9+/=]", ""));
            if (codificacion == "quoted-printable")
            {
                // Soft line breaks ("=" at the end of a line) are removed first. Then "=C3=A9"
                // yields the bytes C3 A9, and an "=" not followed by two hex digits is kept as it
                // is.
                string texto = Regex.Replace(cuerpo, "=\r?\n", "");
                MemoryStream salida = new MemoryStream();
                for (int i = 0; i < texto.Length; i++)
                {
                    if (texto[i] == '=' && i + 2 < texto.Length && Uri.IsHexDigit(texto[i + 1]) && Uri.IsHexDigit(texto[i + 2]))
                    {
                        salida.WriteByte(Convert.ToByte(texto.Substring(i + 1, 2), 16));
                        i += 2;
                    }
                    else
                        salida.WriteByte((byte)texto[i]);
                }
                return salida.ToArray();
            }
            // Any other encoding keeps the text as Latin-1 bytes, minus one trailing CRLF.
            return latin1.GetBytes(cuerpo.EndsWith("\r\n") ? cuerpo.Substring(0, cuerpo.Length - 2) : cuerpo);
        }

        private static void Separar(string texto, out Dictionary<string, string> cabeceras, out string cuerpo)
        {
            cabeceras = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            // The first blank line ends the headers. If there is none, all the text is treated as
            // headers and the body is empty.
            int fin = texto.IndexOf("\r\n\r\n");
            string bloque = fin < 0 ? texto : texto.Substring(0, fin);
            cuerpo = fin < 0 ? "" : texto.Substring(fin + 4);
            // Folded lines, where CRLF is followed by spaces or tabs, are first joined with a
            // single space.
            foreach (string linea in Regex.Replace(bloque, @"\r\n[ \t]+", " ").Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries))
            {
                int dosPuntos = linea.IndexOf(':');
                // A header that appears twice keeps its first value. Lines with no colon, or with
                // a colon as the first character, are ignored.
                if (dosPuntos > 0 && !cabeceras.ContainsKey(linea.Substring(0, dosPuntos).Trim()))
                    cabeceras[linea.Substring(0, dosPuntos).Trim()] = linea.Substring(dosPuntos + 1).Trim();
            }
        }

        private static string Parametro(string cabecera, string nombre)
        {
            // Matches ";name=value" with or without quotes, in any case. For example, 'text/plain;
            // charset="utf-8"' gives utf-8 for charset.
            Match m = Regex.Match(cabecera, @";\s*" + nombre + @"\s*=\s*(?:""(?<v>[^""]*)""|(?<v>[^;\s]+))", RegexOptions.IgnoreCase);
            return m.Success ? m.Groups["v"].Value : null;
        }

        private static string Decodificar(string valor)
        {
            // Adjacent encoded words are joined by whitespace that is not part of the text.
            string texto = Regex.Replace(valor, @"\?=\s+=\?", "?==?");
            return new QuotedString(texto).DecodeQuoted();
        }

        private static IEnumerable<MailAddress> Direcciones(string valor)
        {
            // Each comma-separated piece is decoded and parsed on its own. Pieces that MailAddress
            // rejects are skipped without raising an error.
            foreach (string dir in valor.Split(','))
            {
                MailAddress direccion = null;
                try { direccion = new MailAddress(Decodificar(dir.Trim())); }
                catch { }
                if (direccion != null) yield return direccion;
            }
        }
    }
}
