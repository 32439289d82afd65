/*
 * Carries the mail accounts given to a view; cuentas stays null until it is set.
 */
using System.Collections.Generic;
using System.Web;
using PGPWebmail.Models;

namespace PGPWebmail.ViewData
{
    public class CuentasCorreoViewData
    {
        public IEnumerable<CuentaCorreo> cuentas
        {
            set;
            get;
        }
    }
}
