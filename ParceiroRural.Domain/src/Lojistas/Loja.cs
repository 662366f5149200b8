/*
 * A named store with a deletion flag and the retailer links that belong to it.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.Lojistas
{
    public class Loja
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Excluido { get; set; }

        public virtual ICollection<Lojista> Lojistas { get; set; } = new HashSet<Lojista>();
    }
}
