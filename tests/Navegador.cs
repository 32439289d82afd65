/*
 * Drives the running web app over HTTP as one browser session. Each request goes through a single
 * HttpClient whose cookie container carries the login cookie between calls. Leer stores each
 * response in Ultima and returns its HTML-decoded body, so Redireccion reflects the last call.
 * ConCuenta and Esperar build common setups and polls on top of Get and Post.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Threading;

namespace PGPWebmail.Tests
{
    /// <summary>
    /// A browser session against the started app (start.sh): cookies kept, redirects not followed.
    /// </summary>
    public class Navegador
    {
        public static readonly string Base = Environment.GetEnvironmentVariable("PGPWEBMAIL_URL") ?? "http://127.0.0.1:8080";
        /// <summary>
        /// Redirects are not followed so that tests can read the Location header. The three-minute
        /// timeout leaves room for slow requests.
        /// </summary>
        private readonly HttpClient cliente = new HttpClient(new HttpClientHandler { CookieContainer = new CookieContainer(), AllowAutoRedirect = false }) { Timeout = TimeSpan.FromMinutes(3) };

        public HttpResponseMessage Ultima { get; private set; }

        public string Get(string ruta)
        {
            return Leer(cliente.GetAsync(Base + ruta).Result);
        }

        public string Post(string ruta, params string[] campos)
        {
            List<KeyValuePair<string, string>> pares = new List<KeyValuePair<string, string>>();
            // Fields come as alternating names and values: ("a","1","b","2") posts a=1&b=2. An odd
            // count throws on the missing value.
            for (int i = 0; i < campos.Length; i += 2)
                pares.Add(new KeyValuePair<string, string>(campos[i], campos[i + 1]));
            return Leer(cliente.PostAsync(Base + ruta, new FormUrlEncodedContent(pares)).Result);
        }

        public string Subir(string usuario, string nombre, string contenido)
        {
            MultipartFormDataContent datos = new MultipartFormDataContent();
            datos.Add(new StringContent(usuario), "Name");
            // The file part is named "file" and carries the given file name, beside a "Name" field
            // holding the user.
            datos.Add(new StreamContent(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(contenido))), "file", nombre);
            return Leer(cliente.PostAsync(Base + "/Redaccion/AjaxUpload", datos).Result);
        }

        public string Redireccion
        {
            get { return Ultima.Headers.Location == null ? null : Ultima.Headers.Location.ToString(); }
        }

        private string Leer(HttpResponseMessage respuesta)
        {
            Ultima = respuesta;
            // Decoding entities lets tests match accented text and quotes in their plain form.
            return WebUtility.HtmlDecode(respuesta.Content.ReadAsStringAsync().Result);
        }

        /// <summary>A new user, registered and logged in, with one account at an address of its own on the test mail server.</summary>
        public static Navegador ConCuenta(out string usuario, out string direccion, int puertoSmtp = 25)
        {
            Navegador n = new Navegador();
            usuario = "u" + Guid.NewGuid().ToString("N").Substring(0, 10);
            direccion = usuario + "@pgp.test";
            // Registering leaves the session logged in, so the cookie it sets authorises the
            // account creation that follows.
            n.Post("/Account/Register", "userName", usuario, "password", "pw", "confirmPassword", "pw");
            n.Post("/CuentaCorreo/Crear", "direccion", direccion, "nombre", usuario, "usuario", direccion, "contrasena", "secreto",
                "popHost", "127.0.0.1", "popPuerto", "110", "smtpHost", "127.0.0.1", "smtpPuerto", puertoSmtp.ToString());
            return n;
        }

        /// <summary>Reads the page again until it holds the text or the time runs out.</summary>
        public string Esperar(string ruta, string texto, int segundos = 60)
        {
            string pagina = Get(ruta);
            // Checks at most segundos more times, one second apart. It returns the last page even
            // if the text never appeared, so callers must still assert on it.
            for (int i = 0; i < segundos && !pagina.Contains(texto); i++)
            {
                Thread.Sleep(1000);
                pagina = Get(ruta);
            }
            return pagina;
        }
    }
}
