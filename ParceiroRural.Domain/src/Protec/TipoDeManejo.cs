using System.Collections.Generic;
using ParceiroRural.Domain.Propostas;

namespace ParceiroRural.Domain.Protec
{
    /// <summary>
    /// Crop management type (Protec data of a proposal), listed in dropdowns by name.
    /// </summary>
    public class TipoDeManejo
    {
        public int Id { get; set; }
        public string Nome { get; set; }

        public virtual ICollection<Proposta> Propostas { get; set; } = new HashSet<Proposta>();
    }
}
