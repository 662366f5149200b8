/*
 * A user's request of a given type, with a status, a creation date, an optional completion date
 * and its attachments.
 */
using System;
using System.Collections.Generic;
using ParceiroRural.Domain.Contas;

namespace ParceiroRural.Domain.Solicitacoes
{
    public class Solicitacao
    {
        public int Id { get; set; }

        public int IdTipoDeSolicitacao { get; set; }

        public int IdUsuario { get; set; }

        public StatusDaSolicitacao Status { get; set; }

        public DateTime Data { get; set; }

        /// <summary>
        /// Stays null while the request is not finished.
        /// </summary>
        public DateTime? DataFinalizado { get; set; }

        public virtual TipoDeSolicitacao TipoDeSolicitacao { get; set; }

        public virtual Usuario Usuario { get; set; }

        public virtual ICollection<AnexoDaSolicitacao> Anexos { get; set; } = new HashSet<AnexoDaSolicitacao>();

    }
}
