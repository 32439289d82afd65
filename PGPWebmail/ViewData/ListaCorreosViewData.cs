using System.Collections.Generic;
using PGPWebmail.Models;

namespace PGPWebmail.ViewData
{
    /// <summary>
    /// Una página (de 50) de la lista de enviados o de borradores.
    /// </summary>
    public class ListaCorreosViewData
    {
        public IEnumerable<Email> Correos { get; set; }
        public int? PaginationPage { get; set; }
    }
}
