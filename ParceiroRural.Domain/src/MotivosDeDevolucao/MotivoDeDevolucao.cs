/*
 * A named return reason. Its occurrence collection starts as an empty HashSet, so new instances
 * can add to it without null checks.
 */
using ParceiroRural.Domain.AnalisesSureg;
using System.Collections.Generic;

namespace ParceiroRural.Domain.MotivosDeDevolucao
{
    public class MotivoDeDevolucao
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public virtual ICollection<MotivoDeDevolucaoDaAnaliseSureg> MotivosDeDevolucaoDaAnaliseSureg { get; set; } = new HashSet<MotivoDeDevolucaoDaAnaliseSureg>();
    }
}
