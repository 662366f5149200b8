/*
 * Holds an expert-assessment company by id and name, with its triggered Proagro insurance records;
 * the collection starts as an empty set so it is not null on a new object.
 */
using ParceiroRural.Domain.SegurosProagro;
using System.Collections.Generic;

namespace ParceiroRural.Domain.EmpresasDePericia
{
    public class EmpresaDePericia
    {
        public int Id { get; set; }

        public string Nome { get; set; }

        public virtual ICollection<SeguroProagroAcionado> SegurosProagroAcionado { get; set; } = new HashSet<SeguroProagroAcionado>();
    }
}
