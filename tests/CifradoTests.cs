/*
 * Drives the running web app through Navegador to create PGP keys, then sign and encrypt mail, and
 * checks each result with a local gpg run on the keyring under .run/gnupg. The static constructor
 * points the app at a fresh SQLite database once, before the first test of the class runs. Each
 * test makes its own accounts, so tests share no users or keys, and each logs off at its end.
 * ConClaves, Redactar and Cuerpo wrap the form posts and page scraping that the tests repeat.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using PGPWebmail.Cifrado;
using Xunit;

namespace PGPWebmail.Tests
{
    /// <summary>
    /// PGP keys, signing and encryption through the started app, ProxyCifrado and the running PGP
    /// web service stand-in; gpg, on the stand-in's keyring, checks the results.
    /// </summary>
    [Collection("BaseDatos")]
    public class CifradoTests
    {
        /// <summary>
        /// Four folders up from the test assembly's base directory; Gpg below uses its gnupg
        /// subfolder as gpg's home, where the tests expect to find the keys that the app's key
        /// creation produced.
        /// </summary>
        private static readonly string run = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../.run"));

        /// <summary>
        /// BaseDatos' own static constructor first restores the client configuration, and Nueva
        /// then sets |DataDirectory| to a new database folder.
        /// </summary>
        static CifradoTests()
        {
            BaseDatos.Nueva();
        }

        /// <summary>
        /// The account page carries a CrearClaves?id=N link; the numeric id is scraped from it and
        /// posted back with the passphrase, the same two steps the signing test takes inline.
        /// </summary>
        private static Navegador ConClaves(out string usuario, out string direccion, string passphrase)
        {
            Navegador n = Navegador.ConCuenta(out usuario, out direccion);
            string id = Regex.Match(n.Get("/CuentaCorreo"), @"CrearClaves\?id=(\d+)").Groups[1].Value;
            n.Post("/CuentaCorreo/CrearClaves?id=" + id, "passphrase", passphrase);
            return n;
        }

        /// <summary>
        /// Singleline lets the lazy match span the many lines of armored text, and HtmlDecode
        /// undoes the escaping the page applies inside the textarea, so the text can go straight to
        /// gpg.
        /// </summary>
        private static string Cuerpo(string pagina)
        {
            return WebUtility.HtmlDecode(Regex.Match(pagina, "<textarea name=\"email.cuerpo\"[^>]*>(.*?)</textarea>", RegexOptions.Singleline).Groups[1].Value);
        }

        /// <summary>
        /// gpg reports verification results such as "Good signature from ..." on standard error,
        /// which is why callers check error rather than the return value. Loopback pinentry lets a
        /// --passphrase inside argumentos work in batch mode.
        /// </summary>
        private static string Gpg(string entrada, string argumentos, out string error)
        {
            ProcessStartInfo inicio = new ProcessStartInfo("gpg", "--homedir \"" + run + "/gnupg\" --batch --pinentry-mode loopback " + argumentos)
            { UseShellExecute = false, RedirectStandardInput = true, RedirectStandardOutput = true, RedirectStandardError = true };
            using (Process gpg = Process.Start(inicio))
            {
                gpg.StandardInput.Write(entrada);
                // Closing standard input marks the end of the message so that gpg can finish and
                // exit.
                gpg.StandardInput.Close();
                string salida = gpg.StandardOutput.ReadToEnd();
                error = gpg.StandardError.ReadToEnd();
                gpg.WaitForExit();
                return salida;
            }
        }

        /// <summary>
        /// Post takes alternating names and values. The button field is "btn" plus the label
        /// without spaces, so "Cifrar y firmar" posts btnCifraryfirmar=Cifrar y firmar. The mas
        /// pairs add fields such as the attachment checkbox chkAttachnota.txt, whose value is the
        /// upload's guid.
        /// </summary>
        private static string Redactar(Navegador n, string usuario, string direccion, string para, string boton, params string[] mas)
        {
            string[] campos = { "Name", usuario, "email.EmailId", "0", "cuentas", direccion, "email.strPara", para,
                "email.asunto", "pgp", "email.cuerpo", "Texto secreto", "btn" + boton.Replace(" ", ""), boton };
            return n.Post("/Redaccion/Redactar/" + usuario, campos.Concat(mas).ToArray());
        }

        [Fact]
        public void CrearClaves_GuardaLaClaveYLaPoneEnElLlavero()
        {
            string usuario, direccion;
            Navegador n = ConClaves(out usuario, out direccion, "frase");
            string pagina = n.Get("/CuentaCorreo");
            Assert.Contains("Claves PGP creadas para " + direccion, pagina);
            Assert.Contains("Creadas", pagina);
            // Asks the PGP service through the app's own proxy, not the page, whether the private
            // key for the address exists.
            Assert.True(ProxyCifrado.GetInstance().PGP.estaPrivadaEnLlaveroLocal(direccion));
            n.Get("/Account/LogOff");
        }

        [Fact]
        public void Firmar_SinClavesAvisa_ConClavesFirmaQueGpgVerifica()
        {
            string usuario, direccion;
            Navegador n = Navegador.ConCuenta(out usuario, out direccion);
            // Before any keys exist, signing must stop with a warning instead of sending.
            Assert.Contains("Cree primero claves PGP", Redactar(n, usuario, direccion, "x1@pgp.test", "Firmar"));

            string id = Regex.Match(n.Get("/CuentaCorreo"), @"CrearClaves\?id=(\d+)").Groups[1].Value;
            n.Post("/CuentaCorreo/CrearClaves?id=" + id, "passphrase", "frase");
            string firmado = Cuerpo(Redactar(n, usuario, direccion, "x1@pgp.test", "Firmar"));
            Assert.StartsWith("-----BEGIN PGP SIGNED MESSAGE-----", firmado);
            string error;
            Gpg(firmado, "--verify", out error);
            // The expected uid is the account's user name followed by its address in angle
            // brackets.
            Assert.Contains("Good signature from \"" + usuario + " <" + direccion + ">\"", error);
            n.Get("/Account/LogOff");
        }

        [Fact]
        public void Cifrar_ParaQuienTieneClave_YListaAQuienNo()
        {
            string usuarioA, a, usuarioB, b;
            Navegador na = Navegador.ConCuenta(out usuarioA, out a);
            Navegador nb = ConClaves(out usuarioB, out b, "fraseB");
            // Sender A has no keys, which encrypting does not need. The recipients are separated
            // by a comma, and one of them has no public key.
            string pagina = Redactar(na, usuarioA, a, b + ", sinclave@pgp.test", "Cifrar");
            Assert.Contains("Sin clave PGP pública (no podrán leerlo cifrado): sinclave@pgp.test", pagina);
            string error;
            // Only B's private key and passphrase are needed to recover the original body.
            Assert.Equal("Texto secreto", Gpg(Cuerpo(pagina), "--passphrase fraseB --decrypt", out error));
            na.Get("/Account/LogOff");
            nb.Get("/Account/LogOff");
        }

        [Fact]
        public void Cifrar_ClaveCaducada_AvisaYNoTocaCuerpoNiAdjuntos()
        {
            string usuario, direccion, error;
            Navegador n = Navegador.ConCuenta(out usuario, out direccion);
            string caducada = "caducada" + usuario + "@pgp.test";
            // A key made straight in the keyring that expires after one second; the two-second
            // sleep ensures it has expired before the app tries to encrypt to it.
            Gpg("", "--passphrase \"\" --quick-generate-key \"<" + caducada + ">\" default default seconds=1", out error);
            System.Threading.Thread.Sleep(2000);
            string pagina = Redactar(n, usuario, direccion, caducada, "Cifrar");
            Assert.Contains("Error al cifrar el email.", pagina);
            // On failure the body must stay in plain text rather than be replaced.
            Assert.Equal("Texto secreto", Cuerpo(pagina));
            string ruta = Regex.Match(n.Subir(usuario, "nota.txt", "adjunto"), "\"guid\":\"([^\"]+)\"").Groups[1].Value;
            // The attachment checkbox still being on the page shows the attachment was left
            // untouched.
            Assert.Contains("name=\"chkAttachnota.txt\"", Redactar(n, usuario, direccion, caducada, "Cifrar", "chkAttachnota.txt", ruta));
            n.Get("/Account/LogOff");
        }

        [Fact]
        public void CifrarYFirmar_ConAdjunto_CifraElMimeFirmado()
        {
            string usuarioA, a, usuarioB, b;
            Navegador na = ConClaves(out usuarioA, out a, "fraseA");
            Navegador nb = ConClaves(out usuarioB, out b, "fraseB");
            string ruta = Regex.Match(na.Subir(usuarioA, "nota.txt", "adjunto"), "\"guid\":\"([^\"]+)\"").Groups[1].Value;
            string pagina = Redactar(na, usuarioA, a, b, "Cifrar y firmar", "chkAttachnota.txt", ruta);
            // Unlike the failed case, a successful encryption removes the attachment checkbox,
            // because the attachment now travels inside the encrypted body.
            Assert.DoesNotContain("name=\"chkAttachnota.txt\"", pagina);
            string error;
            string mime = Gpg(Cuerpo(pagina), "--passphrase fraseB --decrypt", out error);
            // Decrypting also checks A's signature, so its result appears on standard error
            // alongside the MIME text.
            Assert.Contains("Good signature from \"" + usuarioA + " <" + a + ">\"", error);
            Assert.Contains("Content-Type: multipart/mixed", mime);
            Assert.Contains("filename=\"nota.txt\"", mime);
            na.Get("/Account/LogOff");
            nb.Get("/Account/LogOff");
        }
    }
}
