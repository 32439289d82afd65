/*
 * Defines an application exception that carries an ErrorCodes value and derives its Message text
 * from that code, instead of passing text to the base constructor.
 */
using System;
using System.Web;

namespace PGPWebmail.Models
{
    public class ExcepcionPGPWebmail : Exception
    {
        public enum ErrorCodes
        {
            UsuarioDuplicado = 0,
            CuentaDuplicada = 1,
            BDTiempoExcedido = 2
        }

        public ErrorCodes CodError { get; set; }

        public ExcepcionPGPWebmail(ExcepcionPGPWebmail.ErrorCodes codError)
            : base()
        {
            CodError = codError;
        }

        public override String Message
        {
            get
            {
                // Any value outside the three named codes, such as (ErrorCodes)5, falls to the
                // default text.
                switch (CodError)
                {
                    case ErrorCodes.UsuarioDuplicado: return "Ya existe en el sistema un usuario con ese mismo nombre de registro";
                    case ErrorCodes.CuentaDuplicada: return "Ya existe una cuenta de correo con esa misma dirección de email";
                    case ErrorCodes.BDTiempoExcedido: return "Tiempo excedido sin respuesta de la base de datos";
                    default: return "Excepción PGPWebmail no conocida";
                }
            }
        }
    }
}
