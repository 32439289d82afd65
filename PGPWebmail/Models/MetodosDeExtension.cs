using System;
using System.Text;
using System.Text.RegularExpressions;

namespace PGPWebmail.Models
{
    /// <summary>
    /// Extensiones de cadena: validación de direcciones y ofuscación reversible de contraseñas y
    /// passphrases guardadas en la base de datos, con una clave (el login o la dirección).
    /// </summary>
    public static class MetodosDeExtension
    {
        private static readonly Regex regexEmail = new Regex(@"^[A-Za-z0-9._%+\-]+@[A-Za-z0-9.\-]+\.[A-Za-z0-9\-]+$");

        public static bool IsValidEmailAddress(this string s)
        {
            return !string.IsNullOrWhiteSpace(s) && regexEmail.IsMatch(s);
        }

        public static string Ofuscar(this string texto, string clave)
        {
            if (texto == null) return null;
            return Convert.ToBase64String(Mezclar(Encoding.UTF8.GetBytes(texto), clave));
        }

        public static string Desofuscar(this string texto, string clave)
        {
            if (texto == null) return null;
            return Encoding.UTF8.GetString(Mezclar(Convert.FromBase64String(texto), clave));
        }

        private static byte[] Mezclar(byte[] datos, string clave)
        {
            byte[] k = Encoding.UTF8.GetBytes(string.IsNullOrEmpty(clave) ? "PGPWebmail" : clave);
            for (int i = 0; i < datos.Length; i++)
                datos[i] ^= (byte)(k[i % k.Length] + i);
            return datos;
        }
    }
}
