using System.Collections.Generic;
using ParceiroRural.Domain.Propostas;
using ParceiroRural.Domain.SegurosProagro;

namespace ParceiroRural.Domain.Protec
{
    /// <summary>
    /// Cultivar type (Protec data of a proposal), listed in dropdowns by name.
    /// </summary>
    public class TipoDeCultivar
    {
        public int Id { get; set; }
        public string Nome { get; set; }

        public virtual ICollection<Proposta> Propostas { get; set; } = new HashSet<Proposta>();
        public virtual ICollection<SeguroProagro> SegurosProagro { get; set; } = new HashSet<SeguroProagro>();
    }
}
