/*
 * Carries the accounts, the Email, and the DireccionesSinClave string to one view.
 */
using System.Collections.Generic;
using PGPWebmail.Models;
using System.Collections;

namespace PGPWebmail.ViewData
{
    public class RedaccionViewData
    {
        public IEnumerable cuentas { get; set; }
        public Email email { get; set; }
        public string DireccionesSinClave { get; set; }
    }
}
