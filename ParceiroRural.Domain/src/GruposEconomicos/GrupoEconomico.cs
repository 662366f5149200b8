/*
 * Entity for an economic group with a name and number, owning its GrupoEconomicoAssociado members
 * in a collection that starts empty.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.GruposEconomicos
{
    public class GrupoEconomico
    {
        public int Id { set; get; }
        public string Nome { set; get; }
        public int Numero { set; get; }
        public virtual ICollection<GrupoEconomicoAssociado> AssociadosDoGrupoEconomico { set; get; } = new HashSet<GrupoEconomicoAssociado>();
    }
}
