using System.Web;
using System.Web.Mvc;

namespace PGPWebmail.Controllers.Utilidades
{
    /// <summary>
    /// JSON dentro de un textarea y como text/html, para que el iframe oculto del formulario de subida pueda leerlo.
    /// </summary>
    public class FileUploadJsonResult : JsonResult
    {
        public override void ExecuteResult(ControllerContext context)
        {
            this.ContentType = "text/html";
            context.HttpContext.Response.Write("<textarea>");
            base.ExecuteResult(context);
            context.HttpContext.Response.Write("</textarea>");
        }
    }

    /// <summary>
    /// Fija la cabecera Cache-Control de la respuesta (listas que se piden por AJAX).
    /// </summary>
    public class CacheControlAttribute : ActionFilterAttribute
    {
        public HttpCacheability Cacheability { get; private set; }

        public CacheControlAttribute(HttpCacheability cacheability)
        {
            Cacheability = cacheability;
        }

        public override void OnResultExecuting(ResultExecutingContext filterContext)
        {
            filterContext.HttpContext.Response.Cache.SetCacheability(Cacheability);
        }
    }
}
