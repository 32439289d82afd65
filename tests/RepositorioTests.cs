/*
 * Checks that adding a user through Repositorio creates its three trays, and that a second user
 * with the same name is refused with the UsuarioDuplicado code.
 */
using System.Linq;
using PGPWebmail.Models;
using Xunit;

namespace PGPWebmail.Tests
{
    [Collection("BaseDatos")]
    public class RepositorioTests
    {
        [Fact]
        public void AddUsuario_CreaTresBandejas_YRechazaNombreRepetido()
        {
            BaseDatos.Nueva();
            using (Repositorio repo = new Repositorio())
                repo.AddUsuario(new Usuario { userName = "ana", password = "x" });
            // A separate context reads back what the disposed repository saved.
            using (PGPWebmailDbEntities db = new PGPWebmailDbEntities())
                Assert.Equal(new[] { "borradores", "enviados", "recibidos" }, db.UsuarioSet.Single(u => u.userName == "ana").bandejas.Select(b => b.tipoBandeja).OrderBy(t => t));
            using (Repositorio repo = new Repositorio())
            {
                ExcepcionPGPWebmail e = Assert.Throws<ExcepcionPGPWebmail>(() => repo.AddUsuario(new Usuario { userName = "ana", password = "y" }));
                Assert.Equal(ExcepcionPGPWebmail.ErrorCodes.UsuarioDuplicado, e.CodError);
            }
        }
    }
}
