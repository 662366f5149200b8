/*
 * Entity for an animal type of the cédula, with a soft-delete flag, an active flag and the crop
 * types linked to it.
 */
using System.Collections.Generic;

namespace ParceiroRural.Domain.TiposDeCulturaDaCedulaDeProdutorRural
{
    public class TipoDeAnimalDaCedulaDoProdutorRural
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public bool Excluido { get; set; }
        /// <summary>
        /// New instances start active.
        /// </summary>
        public bool Ativo { get; set; } = true;
        public virtual ICollection<TipoDeCulturaDaCedulaDoProdutorRural> TiposDeCultura { get; private set; } = new HashSet<TipoDeCulturaDaCedulaDoProdutorRural>();
    }
}
