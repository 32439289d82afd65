/*
 * Maps URLs as controller/action/Name, defaulting to Lectura/Index. The optional third segment is
 * the Name value that AccountController fills with the user name. Requests for .axd resources
 * bypass routing.
 */
using System.Web.Mvc;
using System.Web.Routing;

namespace PGPWebmail
{
    public partial class MvcApplication
    {
        public static void RegisterRoutes(RouteCollection routes)
        {
            routes.IgnoreRoute("{resource}.axd/{*pathInfo}");

            routes.MapRoute(
                "Default",
                "{controller}/{action}/{Name}",
                new { controller = "Lectura", action = "Index", Name = UrlParameter.Optional }
            );
        }
    }
}
