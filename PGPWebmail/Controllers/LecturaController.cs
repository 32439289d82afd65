/*
 * Shows the signed-in user's received mail one page at a time and serves stored attachment files.
 * Ownership of an attachment is checked through its email and that email's folder.
 */
using System.Linq;
using System.Web.Mvc;
using PGPWebmail.Models;

namespace PGPWebmail.Controllers
{
    /// <summary>
    /// Bandeja de entrada: correo recibido, de 50 en 50, y descarga de sus adjuntos.
    /// </summary>
    [Authorize]
    public class LecturaController : ControladorBase
    {
        public ActionResult Index(int? page)
        {
            AutomaticUserIsIn(User.Identity.Name);
            Repositorio repo = new Repositorio();
            // page is zero-based and defaults to 0. The view receives it along with the total
            // count to build its pager.
            ViewData["PaginationPage"] = page ?? 0;
            ViewData["TotalRecords"] = repo.GetTotalRecibidos(User.Identity.Name);
            return View(repo.Get50Recibidos(page ?? 0, User.Identity.Name));
        }

        public ActionResult Adjunto(string AdjId)
        {
            Repositorio repo = new Repositorio();
            FicheroAdjunto adjunto = repo.GetAdjuntoByGuid(AdjId);
            // An unknown guid, an attachment with no email, or another user's attachment all
            // return 404.
            if (adjunto == null || adjunto.email == null || adjunto.email.bandeja.usu.userName != User.Identity.Name)
                return HttpNotFound();
            // A missing content type falls back to application/octet-stream. The stored name
            // becomes the download file name.
            return File(adjunto.ruta, adjunto.contentType ?? "application/octet-stream", adjunto.nombre);
        }
    }
}
