/*
 * Describes a dynamic field attached to a required attachment, with display order, required and
 * active flags, and the creator's answers to it.
 */
using System.Collections.Generic;
using ParceiroRural.Domain.AnexosNecessarios;
using ParceiroRural.Domain.CamposDinamicos.Enums;

namespace ParceiroRural.Domain.CamposDinamicos
{
    public class Campo
    {
        public int Id { get; set; }
        public int IdAnexoNecessario { get; set; }
        public TipoDeCampo TipoDeCampo { get; set; }
        public string Nome { get; set; }
        public int Ordem { get; set; }
        public bool Obrigatorio { get; set; }
        public bool Ativo { get; set; }
        public virtual AnexoNecessario AnexoNecessario { get; set; }
        /// <summary>
        /// Starts as an empty set, so a new Campo never has a null collection.
        /// </summary>
        public virtual ICollection<RespostaDoCriador> RespostasDoCriador { get; set; } = new HashSet<RespostaDoCriador>();
    }
}
