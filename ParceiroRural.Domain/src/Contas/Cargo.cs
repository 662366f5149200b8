/*
 * Job position entity with an Id, a separate Codigo and a Nome, plus the Colaboradores holding it.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Contas
{
    public class Cargo
    {
        public int Id { get; set; }
        public int Codigo { get; set; }
        public string Nome { get; set; }

        public virtual ICollection<Colaborador> Colaboradores { get; set; } = new HashSet<Colaborador>();
    }
}
