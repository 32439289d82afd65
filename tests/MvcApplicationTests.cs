/*
 * Starts the MVC application by invoking its non-public Application_Start through reflection, then
 * checks the route table and the ordered list of view engines it leaves. Peticion and Solicitud
 * are minimal request fakes that let RouteTable.Routes match a URL without a web server.
 */
using System.Linq;
using System.Reflection;
using System.Web;
using System.Web.Mvc;
using System.Web.Routing;
using PGPWebmail.Helpers;
using Xunit;

namespace PGPWebmail.Tests
{
    /// <summary>
    /// Sharing the BaseDatos collection keeps xUnit from running this class in parallel with the
    /// other tests in that collection.
    /// </summary>
    [Collection("BaseDatos")]
    public class MvcApplicationTests
    {
        private class Peticion : HttpContextBase
        {
            private readonly HttpRequestBase request;
            public Peticion(string url) { request = new Solicitud(url); }
            public override HttpRequestBase Request { get { return request; } }
        }

        private class Solicitud : HttpRequestBase
        {
            private readonly string url;
            public Solicitud(string url) { this.url = url; }
            /// <summary>
            /// Route matching reads the app-relative path and the path info. Every other request
            /// member keeps the HttpRequestBase behaviour of throwing.
            /// </summary>
            public override string AppRelativeCurrentExecutionFilePath { get { return url; } }
            public override string PathInfo { get { return ""; } }
        }

        [Fact]
        public void ApplicationStart_RegistraRutasYMotoresEnOrden()
        {
            BaseDatos.Nueva();
            typeof(MvcApplication).GetMethod("Application_Start", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(new MvcApplication(), null);

            RouteData ruta = RouteTable.Routes.GetRouteData(new Peticion("~/Redaccion/Redactar/ana"));
            Assert.Equal("Redaccion", ruta.Values["controller"]);
            Assert.Equal("Redactar", ruta.Values["action"]);
            Assert.Equal("ana", ruta.Values["Name"]);
            Assert.Equal("Lectura", RouteTable.Routes.GetRouteData(new Peticion("~/")).Values["controller"]);

            // Engines are tried in order, so the iPhone folder is searched before the generic
            // mobile folder, and the plain Web Forms engine comes last.
            Assert.Equal(3, ViewEngines.Engines.Count);
            string[] carpetas = ViewEngines.Engines.Take(2)
                .Select(e => ((WebFormViewEngine)((MobileHelpers.MobileViewEngine)e).Engine).ViewLocationFormats[0]).ToArray();
            Assert.Equal(new[] { "~/Views/Mobile/iPhone/{1}/{0}.aspx", "~/Views/Mobile/{1}/{0}.aspx" }, carpetas);
            Assert.IsType<WebFormViewEngine>(ViewEngines.Engines[2]);
        }
    }
}
