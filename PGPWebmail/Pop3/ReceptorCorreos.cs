/*
 * Runs one background thread that, every IntervaloRecepcion seconds, fetches over POP3 the mail of
 * each account that has a POP3 server and belongs to a user flagged as logged in. Each message is
 * parsed by RxMailMessage.Parse. GuardarEmail then turns it into an Email in the user's received
 * folder and writes its attachments to disk. The message is deleted from the server only after the
 * repository save succeeds. ClientePop3 carries the dialogue, one command line and one reply line
 * at a time, over a single connection.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Net.Mail;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web.Hosting;
using PGPWebmail.Models;

namespace Pop3
{
    /// <summary>
    /// Recoge por POP3, cada IntervaloRecepcion segundos, el correo de las cuentas de los usuarios
    /// conectados, lo guarda en su bandeja de recibidos y lo borra del servidor.
    /// </summary>
    public class ReceptorCorreos
    {
        private static readonly object cerrojo = new object();
        private static Thread hilo;
        private LogSystem log = LogSystem.GetInstancia();

        public void StartReceiving()
        {
            lock (cerrojo)
            {
                // The thread field is static, so repeated calls on any instance start at most one
                // receiver.
                if (hilo != null) return;
                // As a background thread, it does not keep the process alive when the process
                // shuts down.
                hilo = new Thread(Recibir) { IsBackground = true, Name = "ReceptorCorreos" };
                hilo.Start();
            }
            log.logNormal(3, "[pop3] receptor de correo iniciado");
        }

        private void Recibir()
        {
            int segundos;
            // A missing or non-numeric setting falls back to 60 seconds.
            if (!int.TryParse(ConfigurationManager.AppSettings["IntervaloRecepcion"], out segundos)) segundos = 60;
            while (true)
            {
                // Catching here keeps the loop alive after a failed pass. The wait below happens
                // whether or not the pass failed.
                try
                {
                    RecibirUsuariosAutenticados();
                }
                catch (Exception e)
                {
                    log.logSeriousError(0, "[pop3] " + e);
                }
                Thread.Sleep(segundos * 1000);
            }
        }

        public void RecibirUsuariosAutenticados()
        {
            using (Repositorio repo = new Repositorio())
            {
                IEnumerable<Usuario> usuarios = repo.GetUsuariosAutenticados();
                if (usuarios == null) return;
                // Both users and accounts are copied to lists before the loops, and the repository
                // is saved inside them.
                foreach (Usuario usuario in usuarios.ToList())
                    foreach (CuentaCorreo cuenta in usuario.cuentas.ToList())
                    {
                        if (cuenta.POPServer == null) continue;
                        try
                        {
                            // A failure in one account is logged as a warning, and the remaining
                            // accounts are still fetched.
                            RecibirCuenta(repo, usuario.userName, cuenta);
                        }
                        catch (Exception e)
                        {
                            log.logWarning(1, "[pop3] " + cuenta.usuario + "@" + cuenta.POPServer.host + ": " + e.Message);
                        }
                    }
            }
        }

        private void RecibirCuenta(Repositorio repo, string userName, CuentaCorreo cuenta)
        {
            using (ClientePop3 pop = new ClientePop3(cuenta.POPServer.host, cuenta.POPServer.puerto))
            {
                pop.Orden("USER " + cuenta.usuario);
                pop.Orden("PASS " + cuenta.contrasena.Desofuscar(cuenta.usuario));
                // The STAT reply has the form "+OK count size", so field 1 is the message count.
                // For example, "+OK 3 4200" fetches messages 1 to 3.
                int total = int.Parse(pop.Orden("STAT").Split(' ')[1]);
                for (int i = 1; i <= total; i++)
                {
                    GuardarEmail(repo, userName, RxMailMessage.Parse(pop.Retr(i)));
                    // DELE is sent only after the message is saved, so a failed save leaves the
                    // message on the server. POP3 applies deletions at QUIT, so if an exception
                    // occurs before QUIT, every message of this session stays on the server.
                    if (repo.UpdateDataToDB())
                        pop.Orden("DELE " + i);
                }
                pop.Orden("QUIT");
            }
        }

        private void GuardarEmail(Repositorio repo, string userName, RxMailMessage msg)
        {
            // The date is the parsed Date header, or the time of parsing when that header was
            // missing or unreadable.
            Email email = new Email { asunto = msg.Subject, cuerpo = msg.Body, fecha = msg.DeliveryDate };
            email.bandeja = repo.GetBandejaRecibidos(userName);
            // Addresses become EmailAddr entities through the repository's ParseEmailAddresses. To
            // and CC are joined with commas before being passed to it.
            if (msg.From != null)
                email.remite = repo.ParseEmailAddresses(msg.From.Address).FirstOrDefault();
            foreach (EmailAddr dir in repo.ParseEmailAddresses(string.Join(",", msg.To.Select(a => a.Address))))
                email.para.Add(dir);
            foreach (EmailAddr dir in repo.ParseEmailAddresses(string.Join(",", msg.CC.Select(a => a.Address))))
                email.copia.Add(dir);

            // Attachments are stored in Attachments/Downloads under the application folder, or
            // under the base directory when the app is not hosted.
            string carpeta = Path.Combine(HostingEnvironment.ApplicationPhysicalPath ?? AppDomain.CurrentDomain.BaseDirectory, "Attachments", "Downloads");
            Directory.CreateDirectory(carpeta);
            foreach (Attachment adjunto in msg.Attachments)
            {
                Guid id = Guid.NewGuid();
                // Each file is named by a new Guid plus the original extension, so a.pdf becomes
                // <guid>.pdf and attachments with the same name do not collide.
                // LecturaController.Adjunto looks attachments up by this guid.
                string ruta = Path.Combine(carpeta, id + Path.GetExtension(adjunto.Name));
                using (FileStream fichero = File.Create(ruta))
                    adjunto.ContentStream.CopyTo(fichero);
                email.adjuntos.Add(new FicheroAdjunto { guid = id, ruta = ruta, nombre = adjunto.Name, contentType = adjunto.ContentType.MediaType });
            }
            // The email is only added here. It is written to the database by the UpdateDataToDB
            // call in RecibirCuenta.
            repo.AddEmail(email);
        }
    }

    /// <summary>
    /// Cliente POP3 (RFC 1939) mínimo: órdenes de una línea y RETR multilínea, un carácter por byte.
    /// </summary>
    public class ClientePop3 : IDisposable
    {
        private readonly TcpClient tcp;
        private readonly StreamReader lector;
        private readonly StreamWriter escritor;

        public ClientePop3(string host, int puerto)
        {
            // Each read waits at most 30 seconds. After that, ReadLine throws and this account's
            // pass ends.
            tcp = new TcpClient(host, puerto) { ReceiveTimeout = 30000 };
            // Latin-1 maps each byte to exactly one character, so raw message bytes reach the MIME
            // parser unchanged.
            Encoding latin1 = Encoding.GetEncoding(28591);
            lector = new StreamReader(tcp.GetStream(), latin1);
            // POP3 lines end in CRLF. AutoFlush sends each command before its reply is read.
            escritor = new StreamWriter(tcp.GetStream(), latin1) { NewLine = "\r\n", AutoFlush = true };
            // This reads the server greeting, which must also start with +OK.
            Respuesta();
        }

        public string Orden(string orden)
        {
            escritor.WriteLine(orden);
            return Respuesta();
        }

        public string Retr(int numero)
        {
            // Orden checks the first reply line. The message then follows as lines, up to a line
            // holding a lone dot.
            Orden("RETR " + numero);
            StringBuilder sb = new StringBuilder();
            string linea;
            while ((linea = lector.ReadLine()) != null && linea != ".")
                sb.Append(linea.StartsWith("..") ? linea.Substring(1) : linea).Append("\r\n");
            return sb.ToString();
        }

        private string Respuesta()
        {
            string linea = lector.ReadLine();
            // Any reply that does not start with +OK, including -ERR or a closed connection,
            // becomes an IOException carrying that line.
            if (linea == null || !linea.StartsWith("+OK"))
                throw new IOException("POP3: " + linea);
            return linea;
        }

        public void Dispose()
        {
            // Closing the TcpClient also closes the network stream used by the reader and writer.
            tcp.Close();
        }
    }
}
