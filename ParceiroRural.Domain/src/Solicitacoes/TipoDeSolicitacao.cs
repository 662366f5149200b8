/*
 * A named kind of request and the requests filed under it.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Solicitacoes
{
    public class TipoDeSolicitacao
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public virtual ICollection<Solicitacao> Solicitacoes { get; set; } = new HashSet<Solicitacao>();
    }
}
