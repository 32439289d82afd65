/*
 * Runs the real installer under Mono against fresh temporary folders and checks which folders it
 * leaves behind. Instalar launches InstallUtil from the test output directory and returns its
 * console output and exit code. Carpeta gives each test a unique target whose last segment chooses
 * the site being installed.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

namespace PGPWebmail.Tests
{
    /// <summary>
    /// The installer: CustomInstall.InstallClass loaded by the installation host with /targetdir.
    /// </summary>
    public class InstaladorTests
    {
        private static string Instalar(string destino, out int codigo)
        {
            // InstallUtil.exe and CustomInstall.dll are named relative to this directory, so the
            // child process runs there.
            string bin = AppDomain.CurrentDomain.BaseDirectory;
            ProcessStartInfo inicio = new ProcessStartInfo("mono", "InstallUtil.exe \"/targetdir=" + destino + "\" CustomInstall.dll")
            { UseShellExecute = false, RedirectStandardOutput = true, WorkingDirectory = bin };
            inicio.EnvironmentVariables["MONO_IOMAP"] = "all";
            using (Process proceso = Process.Start(inicio))
            {
                // Output is read to the end before WaitForExit so that a full redirected pipe
                // cannot block the child while the test waits on it.
                string salida = proceso.StandardOutput.ReadToEnd();
                proceso.WaitForExit();
                codigo = proceso.ExitCode;
                return salida;
            }
        }

        private static string Carpeta(string nombre)
        {
            // The installer picks the site by the words in the whole path, so the folder above names neither.
            return Path.Combine(Path.GetTempPath(), "instalador-" + Guid.NewGuid().ToString("N"), nombre);
        }

        [Fact]
        public void PGPWebmail_CreaLasCarpetasQueEscribeLaWeb()
        {
            string destino = Carpeta("PGPWebmail");
            int codigo;
            Assert.Contains("The Commit phase completed successfully.", Instalar(destino, out codigo));
            Assert.Equal(0, codigo);
            // Paths are made relative by cutting the target plus one separator, so
            // ".../PGPWebmail/Attachments/Uploads" becomes "Attachments/Uploads". The ordinal sort
            // puts "MIME" before "logs" because uppercase letters sort ahead of lowercase.
            Assert.Equal(new[] { "App_Data", "Attachments", "Attachments/Downloads", "Attachments/Uploads", "MIME", "logs" },
                Directory.GetDirectories(destino, "*", SearchOption.AllDirectories).Select(d => d.Substring(destino.Length + 1)).OrderBy(d => d, StringComparer.Ordinal));
        }

        [Fact]
        public void PGPWebService_CreaGnuPG()
        {
            string destino = Carpeta("PGPWebService");
            int codigo;
            Instalar(destino, out codigo);
            Assert.Equal(0, codigo);
            Assert.Equal(new[] { "GnuPG" }, Directory.GetDirectories(destino).Select(Path.GetFileName));
        }
    }
}
