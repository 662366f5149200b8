/*
 * A named finding, tied to proposals through PropostaApontamento rows; the collection starts
 * empty.
 */
using ParceiroRural.Domain.Propostas;
using System.Collections.Generic;

namespace ParceiroRural.Domain.AnalisesCelulaDigitacao
{
    public class Apontamento
    {
        public int Id { get; set; }
        public string Nome { get; set; }

        public virtual ICollection<PropostaApontamento> PropostasApontamentos { get; set; } = new HashSet<PropostaApontamento>();
    }
}
