using System.Web.Mvc;
using PGPWebmail.Models;

namespace PGPWebmail.Controllers
{
    /// <summary>
    /// Controlador base: mantiene marcado como conectado al usuario autenticado que navega, para que
    /// el receptor POP3 siga recogiendo su correo.
    /// </summary>
    public class ControladorBase : Controller
    {
        protected void AutomaticUserIsIn(string Name)
        {
            if (string.IsNullOrEmpty(Name) || !Request.IsAuthenticated || User.Identity.Name != Name) return;
            using (Repositorio repo = new Repositorio())
            {
                Usuario usuario = repo.GetUsuarioByName(Name);
                if (usuario != null && !usuario.isLoggedIn)
                    usuario.isLoggedIn = true;
            }
        }
    }
}
