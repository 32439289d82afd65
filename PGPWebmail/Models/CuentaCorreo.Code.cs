/*
 * Extends CuentaCorreo with a string form and a send test. The test mails a fixed message from the
 * account's own address to itself through its SMTP server. verificarEmail builds an SmtpClient
 * from the SMTPServer host, port and SSL flag, and adds credentials from usuario and the processed
 * contrasena when authentication is required. It returns true only when Send completes; any
 * exception is turned into false.
 */
using System.Web;
using System.Data.Entity.Core.Objects;
using PGPWebmail.Models;
using System.Net.Mail;
using Pop3;


namespace PGPWebmail.Models
{
    public partial class CuentaCorreo
    {
        public override string ToString()
        {
            // This throws if EmailAddr is null.
            return this.EmailAddr.direccion;
        }

        /// <summary>
        /// Envía un correo de prueba a la propia dirección de la cuenta a través de su servidor SMTP
        /// </summary>
        internal bool verificarEmail()
        {
            // Both server records must be present even though only SMTP is used here. A null
            // EmailAddr would throw here, outside the try blocks.
            if (this.POPServer == null || this.SMTPServer == null || !this.EmailAddr.direccion.IsValidEmailAddress()) return false;
            RxMailMessage msgVerificacion = new RxMailMessage(this.EmailAddr.direccion, this.EmailAddr.direccion, "PGPWebmail prueba de envío y recepción",
                "Estimado usuario:\r\n\r\nSi usted ha recibido este correo es porque la cuenta de correo que ha configurado en PGPWebmail está correcta.\r\n\r\nReciba un cordial saludo,\r\nEl equipo de PGPWebmail.");

            // SMTP para envío
            SmtpClient smtpClient = null;
            try
            {
                smtpClient = new SmtpClient(this.SMTPServer.host, this.SMTPServer.puerto);

                if (this.SMTPServer.requiereSSL)
                {
                    smtpClient.EnableSsl = true;
                }

                if (this.SMTPServer.requiereAutenticacion)
                {
                    smtpClient.UseDefaultCredentials = false;

                    string usu = this.usuario;
                    // The stored contrasena goes through Desofuscar with the username as second
                    // argument before use.
                    string pass = this.contrasena.Desofuscar(usu);

                    smtpClient.Credentials = new System.Net.NetworkCredential(usu, pass);
                }
            }
            catch
            {
                return false;
            }

            try
            {
                // The client and message are both disposed once Send returns or throws.
                using (smtpClient)
                using (msgVerificacion)
                    smtpClient.Send(msgVerificacion);

                // True shows only that the SMTP server accepted the message; receipt over POP is
                // not checked.
                return true;
            }
            catch
            {
                return false;
            }
        }
    }    
}
