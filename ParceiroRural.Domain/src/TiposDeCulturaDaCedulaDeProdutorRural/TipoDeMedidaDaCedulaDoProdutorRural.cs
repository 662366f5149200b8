/*
 * Entity for a unit of measure of the cédula, with a soft-delete flag and the crop types that use
 * it, starting as an empty set.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural
{
    public class TipoDeMedidaDaCedulaDoProdutorRural
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Excluido { get; set; }
        public virtual ICollection<TipoDeCulturaDaCedulaDoProdutorRural> TiposDeCulturaDasCedulasDoProdutorRural { get; set; } = new HashSet<TipoDeCulturaDaCedulaDoProdutorRural>();
    }
}
