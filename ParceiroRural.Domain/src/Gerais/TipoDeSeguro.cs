/*
 * A named insurance type with the Sureg analyses that reference it.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.AnalisesSureg;

namespace ParceiroRural.Domain.Gerais
{
    public sealed class TipoDeSeguro
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public ICollection<AnaliseSureg> AnalisesSureg { get; set; } = new HashSet<AnaliseSureg>();
    }
}
