/*
 * Sets up the web application at startup: it registers areas and routes, rebuilds the view engine
 * list, and then starts the mail receiver held in a field.
 */
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using Pop3;
using System.Data.Entity.Core.Objects;
using System.Net.Sockets;
using PGPWebmail.Models;
using PGPWebmail.Helpers;
using System.Web.Security;
using System.Web.UI;

using System.Net.Mail;
using PGPWebmail.ViewData;


namespace PGPWebmail
{
    // Nota: Para obtener instrucciones sobre cómo habilitar el modo clásico de IIS6 o IIS7, 
    // visite http://go.microsoft.com/?LinkId=9394801

    public partial class MvcApplication : System.Web.HttpApplication
    {
        private ReceptorCorreos pop3receive = new ReceptorCorreos();

        protected void Application_Start()
        {
            AreaRegistration.RegisterAllAreas();

            RegisterRoutes(RouteTable.Routes);
            // Clearing first leaves only the engines added below. MVC searches the list in order,
            // so the two engines added through MobileHelpers are tried before the plain
            // WebFormViewEngine.
            ViewEngines.Engines.Clear();
            MobileHelpers.AddIPhone<WebFormViewEngine>(ViewEngines.Engines);
            MobileHelpers.AddGenericMobile<WebFormViewEngine>(ViewEngines.Engines);
            ViewEngines.Engines.Add(new WebFormViewEngine());
            pop3receive.StartReceiving();
        }

    }
}
