using System;
using System.Data.SQLite;
using System.Configuration;
using System.IO;
using System.Reflection;

namespace PGPWebmail.Tests
{
    /// <summary>
    /// A fresh SQLite database made from App_Data/PGPWebmailDb.sql in a folder of its own, set as |DataDirectory|.
    /// </summary>
    public static class BaseDatos
    {
        static BaseDatos()
        {
            // Mono's configuration system holds the test host's own .config, and System.Web (first touched
            // by LogSystem) puts its own in its place: put back a client one, which reads the .config of the
            // assembly that first reads it, this one (connection string, EF provider, PGP endpoint).
            PGPWebmail.Models.LogSystem.GetInstancia();
            FieldInfo campo = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.Static | BindingFlags.NonPublic);
            campo.SetValue(null, Activator.CreateInstance(typeof(ConfigurationManager).Assembly.GetType("System.Configuration.ClientConfigurationSystem"), true));
            if (ConfigurationManager.ConnectionStrings["PGPWebmailDbEntities"] == null)
                throw new ConfigurationErrorsException("PGPWebmail.Tests.dll.config was not read");
        }

        public static string Nueva()
        {
            string carpeta = Path.Combine(Path.GetTempPath(), "pgpwebmail-tests", Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(carpeta);
            string script = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "PGPWebmailDb.sql"));
            using (SQLiteConnection conexion = new SQLiteConnection("Data Source=" + Path.Combine(carpeta, "PGPWebmailDb.sqlite")))
            {
                conexion.Open();
                using (SQLiteCommand orden = new SQLiteCommand(script, conexion))
                    orden.ExecuteNonQuery();
            }
            AppDomain.CurrentDomain.SetData("DataDirectory", carpeta);
            return carpeta;
        }
    }
}
