/*
 * Appends timestamped lines to logs/PGPWebmail.log under the application folder, through one
 * shared instance. The three public methods differ only in the tag they write (INFO, WARN or
 * ERROR). The level number is written exactly as given.
 */
using System;
using System.IO;
using System.Web.Hosting;

namespace PGPWebmail.Models
{
    /// <summary>
    /// Registro de la aplicación: añade cada entrada a logs/PGPWebmail.log bajo la carpeta de la aplicación.
    /// </summary>
    public class LogSystem
    {
        private static readonly LogSystem instancia = new LogSystem();
        private readonly string fichero;

        private LogSystem()
        {
            // Outside ASP.NET hosting, ApplicationPhysicalPath is null, so the AppDomain base
            // directory is used instead.
            string raiz = HostingEnvironment.ApplicationPhysicalPath ?? AppDomain.CurrentDomain.BaseDirectory;
            fichero = Path.Combine(Path.Combine(raiz, "logs"), "PGPWebmail.log");
        }

        public static LogSystem GetInstancia()
        {
            return instancia;
        }

        public void logNormal(int nivel, string mensaje) { escribir("INFO", nivel, mensaje); }

        public void logWarning(int nivel, string mensaje) { escribir("WARN", nivel, mensaje); }

        public void logSeriousError(int nivel, string mensaje) { escribir("ERROR", nivel, mensaje); }

        private void escribir(string tipo, int nivel, string mensaje)
        {
            // The lock serializes writers from request threads and the POP3 thread, so whole lines
            // do not interleave.
            lock (this)
            {
                try
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fichero));
                    // Each line holds the local time, the tag, the level in brackets and then the
                    // message. Any I/O failure is swallowed, so logging never throws to the
                    // caller.
                    File.AppendAllText(fichero, string.Format("{0:yyyy-MM-dd HH:mm:ss} {1} [{2}] {3}{4}", DateTime.Now, tipo, nivel, mensaje, Environment.NewLine));
                }
                catch { }
            }
        }
    }
}
