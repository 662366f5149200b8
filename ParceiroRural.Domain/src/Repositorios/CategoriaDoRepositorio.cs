using System.Collections.Generic;

namespace ParceiroRural.Domain.Repositorios
{
    /// <summary>
    /// A category that groups repository documents.
    /// </summary>
    public class CategoriaDoRepositorio
    {
        /// <summary>
        /// Identificador único.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Nome da categoria.
        /// </summary>
        public string Nome { get; set; }

        // Propriedades relacionais
        public virtual ICollection<Repositorio> Repositorios { get; set; } = new HashSet<Repositorio>();
    }
}
