/*
 * Guarantee attached to a proposal and typed by TipoDeGarantia. It can point to a Matricula or an
 * Avalista through nullable foreign keys, and has an optional grade, reinforcement and grade
 * justification.
 */
using ParceiroRural.Domain.AnalisesTecnica;
using ParceiroRural.Domain.Gerais;

namespace ParceiroRural.Domain.Propostas
{
    public class Garantia
    {
        public int Id { get; set; }
        public int IdProposta { get; set; }
        public int IdTipoGarantia { get; set; }
        public int? IdMatricula { get; set; }
        public int? IdAvalista { get; set; }
        public int? Grau { get; set; }
        public int? Reforco { get; set; }
        public string JustificativaGrau { get; set; }
        public virtual Proposta Proposta { get; set; }
        public virtual TipoDeGarantia TipoDeGarantia { get; set; }
        public virtual Avalista Avalista { get; set; }
        public virtual Matricula Matricula { get; set; }
    }
}
