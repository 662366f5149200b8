/*
 * Guarantor entity for a proposal. It is optionally linked to an associate and holds credit-bureau
 * flags, asset and BACEN figures, and the guarantees tied to it.
 */
using ParceiroRural.Domain.Gerais;
using System;
using System.Collections.Generic;

namespace ParceiroRural.Domain.Propostas
{
    public class Avalista
    {
        public int Id { get; set; }
        public int IdProposta { get; set; }
        /// <summary>
        /// Null when the guarantor is not linked to an associate.
        /// </summary>
        public int? IdAssociado { get; set; }
        public string Nome { get; set; }
        public string Documento { get; set; }
        public string ContaCorrente { get; set; }
        public bool TemOcorrenciaSerasa { get; set; }
        public string JustificativaSerasa { get; set; }
        public decimal? Patrimonio { get; set; }
        public decimal? BacenTotal { get; set; }
        public bool BacenPreenchidoAutomaticamente { get; set; }
        public DateTime? DataDeAtualizacaoDoCadastro { get; set; }
        public virtual Associado Associado { get; set; }
        public virtual Proposta Proposta { get; set; }
        /// <summary>
        /// Starts as an empty set, so a new guarantor can take guarantees without a null check.
        /// </summary>
        public virtual ICollection<Garantia> Garantias { get; set; } = new HashSet<Garantia>();
    }
}
