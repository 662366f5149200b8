/*
 * Holds extra proposal fields keyed by IdProposta, with optional Prazo and Carencia, and
 * navigation properties to the Proposta and its optional RegimeDeCriacao.
 */
namespace ParceiroRural.Domain.Propostas
{
    public class DadosDaProposta
    {
        public int IdProposta { get; set; }

        public int? IdRegimeDeCriacao { get; set; }

        public string JustificativaPorUltrapassarQuantidadeDeAnimaisPorHectare { get; set; }

        public string Safra { get; set; }

        public int? Prazo { get; set; }

        public int? Carencia { get; set; }

        public virtual Proposta Proposta { get; set; }

        public virtual RegimesDeCriacao.RegimeDeCriacao RegimeDeCriacao { get; set; }
    }
}
