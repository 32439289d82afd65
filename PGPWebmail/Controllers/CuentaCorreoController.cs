/*
 * Manages the signed-in user's mail accounts: listing them, adding one with its POP3 and SMTP
 * servers, deleting one, and creating a PGP key pair for its address through the shared
 * web-service client. Every action works on the name in User.Identity. Delete and key creation act
 * only when the account's owner matches that name. Validation failures call Index in the same
 * request so that ModelState errors reach the view. Successes redirect to Index and pass their
 * notice in TempData["Mensaje"].
 */
using System.Web.Mvc;
using PGPWebmail.Cifrado;
using PGPWebmail.Models;
using PGPWebmail.ViewData;

namespace PGPWebmail.Controllers
{
    /// <summary>
    /// Cuentas de correo del usuario: lista, alta (con correo de prueba), baja y claves PGP.
    /// </summary>
    [Authorize]
    public class CuentaCorreoController : ControladorBase
    {
        public ActionResult Index()
        {
            // This keeps the user flagged as connected, so the POP3 receiver goes on fetching
            // their accounts.
            AutomaticUserIsIn(User.Identity.Name);
            Repositorio repo = new Repositorio();
            return View("Index", new CuentasCorreoViewData { cuentas = repo.GetCuentasCorreo(User.Identity.Name) });
        }

        [HttpPost]
        public ActionResult Crear(string direccion, string nombre, string usuario, string contrasena, string popHost, int? popPuerto,
            string smtpHost, int? smtpPuerto, bool? smtpSSL, bool? smtpAutenticacion)
        {
            // A missing address becomes an empty string, so the validation below rejects it
            // instead of throwing.
            direccion = (direccion ?? "").Trim();
            if (!direccion.IsValidEmailAddress())
                ModelState.AddModelError("", "La dirección de correo no es válida.");
            else if (string.IsNullOrWhiteSpace(popHost) || string.IsNullOrWhiteSpace(smtpHost))
                ModelState.AddModelError("", "Indique los servidores POP3 y SMTP.");
            // Calling Index directly instead of redirecting keeps the ModelState errors for the
            // view.
            if (!ModelState.IsValid)
                return Index();

            using (Repositorio repo = new Repositorio())
            {
                // An address may belong to only one account. The duplicate error reuses the
                // message that ExcepcionPGPWebmail gives for CuentaDuplicada.
                if (repo.GetCuentaCorreoByDireccion(direccion) != null)
                {
                    ModelState.AddModelError("", new ExcepcionPGPWebmail(ExcepcionPGPWebmail.ErrorCodes.CuentaDuplicada).Message);
                    return Index();
                }
                string login = string.IsNullOrWhiteSpace(usuario) ? direccion : usuario.Trim();
                // An EmailAddr already stored for the address is reused. Missing ports default to
                // 110 for POP3 and 25 for SMTP, and SSL and authentication default to off.
                CuentaCorreo cuenta = new CuentaCorreo
                {
                    usuario = login,
                    contrasena = (contrasena ?? "").Ofuscar(login),
                    nombre = nombre,
                    EmailAddr = repo.getEmailAddrByDireccion(direccion) ?? new EmailAddr { direccion = direccion },
                    POPServer = new POPServer { host = popHost.Trim(), puerto = popPuerto ?? 110 },
                    SMTPServer = new SMTPServer { host = smtpHost.Trim(), puerto = smtpPuerto ?? 25, requiereSSL = smtpSSL ?? false, requiereAutenticacion = smtpAutenticacion ?? false }
                };
                // UpdateDataToDB runs only if AddCuentaCorreo returns true. If either returns
                // false, the action stops with an error.
                if (!repo.AddCuentaCorreo(User.Identity.Name, cuenta) || !repo.UpdateDataToDB())
                {
                    ModelState.AddModelError("", "No se pudo guardar la cuenta.");
                    return Index();
                }
                // The account is already saved at this point. A failed test message only changes
                // the wording of the notice.
                TempData["Mensaje"] = cuenta.verificarEmail()
                    ? "Cuenta añadida. Se ha enviado un correo de prueba a " + direccion + "."
                    : "Cuenta añadida, pero no se pudo enviar el correo de prueba: revise el servidor SMTP.";
            }
            return RedirectToAction("Index");
        }

        [HttpPost]
        public ActionResult Borrar(int id)
        {
            using (Repositorio repo = new Repositorio())
            {
                CuentaCorreo cuenta = repo.GetCuentaCorreoById(id);
                // An unknown id, or an account owned by someone else, is ignored and the user is
                // simply redirected back.
                if (cuenta != null && cuenta.objUsu.userName == User.Identity.Name)
                    TempData["Mensaje"] = repo.DeleteCuentaCorreo(cuenta) ? "Cuenta borrada." : "No se pudo borrar la cuenta.";
            }
            return RedirectToAction("Index");
        }

        [HttpPost]
        public ActionResult CrearClaves(int id, string passphrase)
        {
            // An empty passphrase stops the action here, before the web service is called.
            if (string.IsNullOrEmpty(passphrase))
            {
                ModelState.AddModelError("", "Indique una frase de paso para la clave.");
                return Index();
            }
            using (Repositorio repo = new Repositorio())
            {
                CuentaCorreo cuenta = repo.GetCuentaCorreoById(id);
                if (cuenta == null || cuenta.objUsu.userName != User.Identity.Name)
                    return RedirectToAction("Index");
                string direccion = cuenta.EmailAddr.direccion;
                try
                {
                    // The key pair is named after the account, or after the address when the name
                    // is blank. A failure of any exception type is shown as a model error, and
                    // nothing is stored.
                    ProxyCifrado.GetInstance().PGP.crearParDeClaves(string.IsNullOrWhiteSpace(cuenta.nombre) ? direccion : cuenta.nombre, direccion, passphrase);
                }
                catch (System.Exception e)
                {
                    ModelState.AddModelError("", "No se pudieron crear las claves PGP: " + e.Message);
                    return Index();
                }
                ClavePGP clave = repo.getClavePgpByDireccion(direccion) ?? new ClavePGP { direccion = direccion };
                clave.passphrase = passphrase.Ofuscar(direccion);
                cuenta.EmailAddr.clavePGP = clave;
                TempData["Mensaje"] = repo.UpdateDataToDB() ? "Claves PGP creadas para " + direccion + "." : "No se pudo guardar la clave PGP.";
            }
            return RedirectToAction("Index");
        }
    }
}
