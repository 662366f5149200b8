using System;

namespace ParceiroRural.Domain.Repositorios
{
    /// <summary>
    /// A record that a user was notified about a repository document; rows are inserted with no
    /// Data.
    /// </summary>
    public class CienteDoRepositorio
    {
        /// <summary>
        /// Identificador único.
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Identificador único do repositório ao qual está relacionado.
        /// </summary>
        public int IdRepositorio { get; set; }

        /// <summary>
        /// Identificador único do usuário que tomou ciência.
        /// </summary>
        public int IdUsuario { get; set; }

        /// <summary>
        /// Data que tomou ciência.
        /// </summary>
        public DateTime? Data { get; set; }

        // Propriedades relacionais
        public virtual Repositorio Repositorio { get; set; }
    }
}
