/*
 * Handles sign-in, sign-out and registration with forms authentication, and sets the user's
 * isLoggedIn flag through a Repositorio opened for the request. Sign-in and registration set the
 * flag to true and issue a session-only auth cookie. Sign-out sets the flag to false before the
 * cookie is dropped. Repository failures of type ExcepcionPGPWebmail come back as model errors on
 * the same view.
 */
using System.Web.Mvc;
using System.Web.Security;
using PGPWebmail.Models;

namespace PGPWebmail.Controllers
{
    /// <summary>
    /// Entrada, salida y registro de usuarios (autenticación por formularios).
    /// </summary>
    public class AccountController : ControladorBase
    {
        public ActionResult LogOn()
        {
            return View();
        }

        [HttpPost]
        public ActionResult LogOn(string userName, string password, string returnUrl)
        {
            try
            {
                using (Repositorio repo = new Repositorio())
                {
                    // The user is looked up by name and password together, so a null result covers
                    // both an unknown name and a wrong password, and the single message below does
                    // not say which one failed.
                    Usuario usuario = repo.GetUsuarioByUserPasswd(userName, password);
                    if (usuario != null)
                    {
                        usuario.isLoggedIn = true;
                        // false makes the cookie last only for the browser session.
                        FormsAuthentication.SetAuthCookie(usuario.userName, false);
                        // Only a local returnUrl is followed. Otherwise the user lands on
                        // Lectura/Index, with the user name passed as the Name route value.
                        if (Url.IsLocalUrl(returnUrl))
                            return Redirect(returnUrl);
                        return RedirectToAction("Index", "Lectura", new { Name = usuario.userName });
                    }
                }
                // This line runs only when no user matched, because a match returns from inside
                // the using block.
                ModelState.AddModelError("", "El nombre de usuario o la contraseña no son correctos.");
            }
            catch (ExcepcionPGPWebmail e)
            {
                ModelState.AddModelError("", e.Message);
            }
            return View();
        }

        public ActionResult LogOff()
        {
            if (Request.IsAuthenticated)
            {
                using (Repositorio repo = new Repositorio())
                {
                    // The flag is cleared only if the user still exists, but the cookie is dropped
                    // in every case.
                    Usuario usuario = repo.GetUsuarioByName(User.Identity.Name);
                    if (usuario != null)
                        usuario.isLoggedIn = false;
                }
            }
            FormsAuthentication.SignOut();
            return RedirectToAction("LogOn");
        }

        public ActionResult Register()
        {
            return View();
        }

        [HttpPost]
        public ActionResult Register(string userName, string password, string confirmPassword, string nombre, string apellidos)
        {
            // Only the name is checked with IsNullOrWhiteSpace. A password made only of spaces
            // passes this check.
            if (string.IsNullOrWhiteSpace(userName) || string.IsNullOrEmpty(password))
                ModelState.AddModelError("", "El nombre de usuario y la contraseña son obligatorios.");
            else if (password != confirmPassword)
                ModelState.AddModelError("", "La contraseña y su confirmación no coinciden.");
            else
            {
                try
                {
                    // The name is stored trimmed, and the same trimmed name goes into the cookie.
                    // For example, "  user1 " registers as "user1". The new user starts with
                    // isLoggedIn set to true.
                    using (Repositorio repo = new Repositorio())
                        repo.AddUsuario(new Usuario { userName = userName.Trim(), password = password, nombre = nombre, apellidos = apellidos, isLoggedIn = true });
                    FormsAuthentication.SetAuthCookie(userName.Trim(), false);
                    // New users are sent to set up a mail account instead of to the inbox.
                    return RedirectToAction("Index", "CuentaCorreo");
                }
                catch (ExcepcionPGPWebmail e)
                {
                    ModelState.AddModelError("", e.Message);
                }
            }
            return View();
        }
    }
}
