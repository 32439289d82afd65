// STAND-IN for the PGP web service (ICriptografiaPGP) that PGPWebmail calls through
// CriptografiaPGPClient. The real service is its maker's separate program and can't be had; this one
// hosts the same contract (only the operations the web app calls) over basicHttpBinding on
// 127.0.0.1 and does the work with Debian's gpg in a home directory of its own. The public
// keyservers can't be reached: bajarPublicaDeServidores imports <address>.asc from a folder that
// stands in for them. Usage: mono CriptografiaPGP.exe <url> <gnupg home> <keyserver folder>
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.ServiceModel;
using System.Threading;

namespace CriptografiaPGPStub
{
    [ServiceContract(Name = "ICriptografiaPGP", Namespace = "http://tempuri.org/")]
    public interface ICriptografiaPGP
    {
        [OperationContract] bool estaPublicaEnLlaveroLocal(string sAddr);
        [OperationContract] bool estaPrivadaEnLlaveroLocal(string sAddr);
        [OperationContract] void bajarPublicaDeServidores(string sAddr);
        [OperationContract] void crearParDeClaves(string sName, string sAddr, string sPassphrase);
        [OperationContract] string cifrar(out string sError, string sPlainText, string sDestinatarios);
        [OperationContract] string firmar(out string sError, string sPlainText, string sRemitente, string sPassphrase);
        [OperationContract] string firmarYCifrar(out string sError, string sPlainText, string sRemitente, string sPassphrase, string sDestinatarios);
        [OperationContract] string cifrarFichero(out string sError, string sPlainFile, string sDestinatarios);
        [OperationContract] string firmarFichero(out string sError, string sPlainFile, string sRemitente, string sPassphrase);
        [OperationContract] string firmarYCifrarFichero(out string sError, string sPlainFile, string sRemitente, string sPassphrase, string sDestinatarios);
    }

    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public class CriptografiaPGP : ICriptografiaPGP
    {
        private readonly string home;
        private readonly string servidores;

        public CriptografiaPGP(string home, string servidores)
        {
            this.home = home;
            this.servidores = servidores;
        }

        public bool estaPublicaEnLlaveroLocal(string sAddr)
        {
            string error;
            return Gpg(null, out error, "--list-keys", "<" + sAddr + ">") != null;
        }

        public bool estaPrivadaEnLlaveroLocal(string sAddr)
        {
            string error;
            return Gpg(null, out error, "--list-secret-keys", "<" + sAddr + ">") != null;
        }

        public void bajarPublicaDeServidores(string sAddr)
        {
            string fichero = Path.Combine(servidores, sAddr + ".asc");
            string error;
            if (File.Exists(fichero))
                Gpg(null, out error, "--import", fichero);
        }

        public void crearParDeClaves(string sName, string sAddr, string sPassphrase)
        {
            string error;
            if (Gpg(null, out error, "--pinentry-mode", "loopback", "--passphrase", sPassphrase,
                    "--quick-generate-key", sName + " <" + sAddr + ">", "default", "default", "never") == null)
                throw new FaultException(error);
        }

        public string cifrar(out string sError, string sPlainText, string sDestinatarios)
        {
            return Gpg(sPlainText, out sError, Destinatarios(sDestinatarios, "--encrypt"));
        }

        public string firmar(out string sError, string sPlainText, string sRemitente, string sPassphrase)
        {
            return Gpg(sPlainText, out sError, Firma(sRemitente, sPassphrase, "--clearsign"));
        }

        public string firmarYCifrar(out string sError, string sPlainText, string sRemitente, string sPassphrase, string sDestinatarios)
        {
            return Gpg(sPlainText, out sError, Firma(sRemitente, sPassphrase, Destinatarios(sDestinatarios, "--sign", "--encrypt")));
        }

        public string cifrarFichero(out string sError, string sPlainFile, string sDestinatarios)
        {
            return Fichero(sPlainFile, out sError, Destinatarios(sDestinatarios, "--encrypt"));
        }

        public string firmarFichero(out string sError, string sPlainFile, string sRemitente, string sPassphrase)
        {
            return Fichero(sPlainFile, out sError, Firma(sRemitente, sPassphrase, "--clearsign"));
        }

        public string firmarYCifrarFichero(out string sError, string sPlainFile, string sRemitente, string sPassphrase, string sDestinatarios)
        {
            return Fichero(sPlainFile, out sError, Firma(sRemitente, sPassphrase, Destinatarios(sDestinatarios, "--sign", "--encrypt")));
        }

        private static string[] Destinatarios(string sDestinatarios, params string[] orden)
        {
            return orden.Concat(new[] { "--trust-model", "always" })
                .Concat(sDestinatarios.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).SelectMany(d => new[] { "--recipient", "<" + d.Trim() + ">" }))
                .ToArray();
        }

        private static string[] Firma(string sRemitente, string sPassphrase, params string[] orden)
        {
            return new[] { "--pinentry-mode", "loopback", "--passphrase", sPassphrase, "--local-user", "<" + sRemitente + ">" }.Concat(orden).ToArray();
        }

        /// <summary>Writes the result beside the given file and returns its path.</summary>
        private string Fichero(string sPlainFile, out string sError, string[] orden)
        {
            // The web app names its files Windows-style (with MONO_IOMAP); gpg needs them as they are here.
            sPlainFile = sPlainFile.Replace('\\', Path.DirectorySeparatorChar);
            string salida = sPlainFile + ".asc";
            File.Delete(salida);
            return Gpg(null, out sError, orden.Concat(new[] { "--output", salida, sPlainFile }).ToArray()) == null ? null : salida;
        }

        /// <summary>Runs gpg; gives its output and sError "0", or null and gpg's message.</summary>
        private string Gpg(string entrada, out string sError, params string[] argumentos)
        {
            ProcessStartInfo inicio = new ProcessStartInfo("gpg", "--homedir " + Citar(home) + " --batch --yes --armor " + string.Join(" ", argumentos.Select(Citar)))
            {
                UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true
            };
            using (Process gpg = Process.Start(inicio))
            {
                if (entrada != null) gpg.StandardInput.Write(entrada);
                gpg.StandardInput.Close();
                string error = null;
                Thread lectorError = new Thread(() => error = gpg.StandardError.ReadToEnd());
                lectorError.Start();
                string salida = gpg.StandardOutput.ReadToEnd();
                gpg.WaitForExit();
                lectorError.Join();
                sError = gpg.ExitCode == 0 ? "0" : error.Trim();
                return gpg.ExitCode == 0 ? salida : null;
            }
        }

        private static string Citar(string argumento)
        {
            return "\"" + argumento.Replace("\\", "\\\\").Replace("\"", "\\\"") + "\"";
        }
    }

    public static class Program
    {
        public static void Main(string[] args)
        {
            string url = args.Length > 0 ? args[0] : "http://127.0.0.1:8733/CriptografiaPGP";
            string home = Path.GetFullPath(args.Length > 1 ? args[1] : "gnupg");
            string servidores = Path.GetFullPath(args.Length > 2 ? args[2] : "keyservers");
            Directory.CreateDirectory(home);
            Directory.CreateDirectory(servidores);
            ServiceHost host = new ServiceHost(new CriptografiaPGP(home, servidores), new Uri(url));
            BasicHttpBinding binding = new BasicHttpBinding { MaxReceivedMessageSize = 20000000 };
            binding.ReaderQuotas.MaxStringContentLength = 20000000;
            host.AddServiceEndpoint(typeof(ICriptografiaPGP), binding, "");
            host.Open();
            Console.WriteLine("ICriptografiaPGP stand-in on " + url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
