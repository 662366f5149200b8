/*
 * Link entity that grants one user type access to one repository; a repository's accesses are
 * matched by TipoUsuario when it is saved.
 */
using ParceiroRural.Domain.Contas.Enums;

namespace ParceiroRural.Domain.Repositorios
{
    public class AcessoAoRepositorio
    {
        // Atributos
        public int Id { get; set; }
        public int IdRepositorio { get; set; }
        public TipoDeUsuario TipoUsuario { get; set; }

        // Propriedades relacionais
        public virtual Repositorio Repositorio { get; set; }
    }
}
