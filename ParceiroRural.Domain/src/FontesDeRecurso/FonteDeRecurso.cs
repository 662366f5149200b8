/*
 * Entity for a resource source with a description, linked to loan types through a join entity and
 * to its Rateio entries; both collections start empty.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.FontesDeRecurso
{
    public class FonteDeRecurso
    {
        public int Id { set; get; }
        public string Descricao { set; get; }

        public virtual ICollection<FonteDeRecursoTipoEmprestimo> FontesDeRecursoTipoEmprestimo { set; get; } = new HashSet<FonteDeRecursoTipoEmprestimo>();
        public virtual ICollection<Rateio> Rateios { set; get; } = new HashSet<Rateio>();    }
}
