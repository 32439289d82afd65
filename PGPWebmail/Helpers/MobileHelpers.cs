/*
 * Registers view engines that search a mobile folder, but only when a test on the request holds.
 * Crear builds an engine of the given type and rewrites its location formats from ~/Views to that
 * folder. MobileViewEngine wraps the engine. When the test fails, it answers with an empty
 * not-found result without consulting the inner engine, so MVC moves on to the other engines in
 * the collection.
 */
using System;
using System.Linq;
using System.Web.Mvc;

namespace PGPWebmail.Helpers
{
    /// <summary>
    /// Motores de vistas que buscan primero en Views/Mobile/iPhone o Views/Mobile, sólo para los
    /// navegadores de iPhone o de móvil.
    /// </summary>
    public static class MobileHelpers
    {
        public static void AddIPhone<T>(ViewEngineCollection engines) where T : VirtualPathProviderViewEngine, new()
        {
            // The match is a case-insensitive substring of the User-Agent. A missing header counts
            // as an empty string, which never matches.
            engines.Add(new MobileViewEngine(Crear<T>("~/Views/Mobile/iPhone"),
                c => (c.HttpContext.Request.UserAgent ?? "").IndexOf("iPhone", StringComparison.OrdinalIgnoreCase) >= 0));
        }

        public static void AddGenericMobile<T>(ViewEngineCollection engines) where T : VirtualPathProviderViewEngine, new()
        {
            // This relies on the browser capabilities' IsMobileDevice flag. A null Browser counts
            // as not mobile.
            engines.Add(new MobileViewEngine(Crear<T>("~/Views/Mobile"),
                c => c.HttpContext.Request.Browser != null && c.HttpContext.Request.Browser.IsMobileDevice));
        }

        private static T Crear<T>(string carpeta) where T : VirtualPathProviderViewEngine, new()
        {
            T engine = new T();
            // For the folder ~/Views/Mobile, "~/Views/{1}/{0}.cshtml" becomes
            // "~/Views/Mobile/{1}/{0}.cshtml". Formats without "~/Views" are left as they are.
            Func<string[], string[]> mover = formatos => formatos.Select(f => f.Replace("~/Views", carpeta)).ToArray();
            engine.ViewLocationFormats = mover(engine.ViewLocationFormats);
            engine.MasterLocationFormats = mover(engine.MasterLocationFormats);
            engine.PartialViewLocationFormats = mover(engine.PartialViewLocationFormats);
            engine.AreaViewLocationFormats = mover(engine.AreaViewLocationFormats);
            engine.AreaMasterLocationFormats = mover(engine.AreaMasterLocationFormats);
            engine.AreaPartialViewLocationFormats = mover(engine.AreaPartialViewLocationFormats);
            // The location cache is keyed by engine type, which the generic engine shares.
            engine.ViewLocationCache = DefaultViewLocationCache.Null;
            return engine;
        }

        public class MobileViewEngine : IViewEngine
        {
            public IViewEngine Engine { get; private set; }
            private readonly Func<ControllerContext, bool> aplica;

            public MobileViewEngine(IViewEngine engine, Func<ControllerContext, bool> aplica)
            {
                Engine = engine;
                this.aplica = aplica;
            }

            public ViewEngineResult FindPartialView(ControllerContext controllerContext, string partialViewName, bool useCache)
            {
                // An empty list of searched locations reports not found without naming any paths.
                return aplica(controllerContext) ? Engine.FindPartialView(controllerContext, partialViewName, useCache) : new ViewEngineResult(new string[0]);
            }

            public ViewEngineResult FindView(ControllerContext controllerContext, string viewName, string masterName, bool useCache)
            {
                // When the test holds, the inner engine's result is returned as is, including a
                // not-found result that lists its mobile paths.
                return aplica(controllerContext) ? Engine.FindView(controllerContext, viewName, masterName, useCache) : new ViewEngineResult(new string[0]);
            }

            public void ReleaseView(ControllerContext controllerContext, IView view)
            {
                // Release always goes to the inner engine, because only that engine can have
                // produced the view.
                Engine.ReleaseView(controllerContext, view);
            }
        }
    }
}
