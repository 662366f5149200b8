/*
 * Ties a user to a store as a retailer, with the Matriz and deletion flags, and gathers that
 * link's pre-proposals and history rows.
 */
using ParceiroRural.Domain.Contas;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Lojistas
{
    public class Lojista
    {
        public int IdUsuario { get; set; }
        public int IdLoja { get; set; }
        public bool Matriz { get; set; }
        public bool Excluido { get; set; }

        public virtual Usuario Usuario { get; set; }
        public virtual Loja Loja { get; set; }
        /// <summary>
        /// Collections start empty, so new instances can be filled without a null check.
        /// </summary>
        public virtual ICollection<PrePropostaDoLojista> PrePropostas { get; set; } = new HashSet<PrePropostaDoLojista>();
        public virtual ICollection<HistoricoDaPrePropostaDoLojista> Historicos { get; set; } = new HashSet<HistoricoDaPrePropostaDoLojista>();
    }
}
