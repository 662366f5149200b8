/*
 * Entity recording a decimal debit against one Rateio, made by a Colaborador on a given date and
 * optionally tied to a Proposta through a nullable key.
 */
using System;

namespace ParceiroRural.Domain.FontesDeRecurso
{
    public class DebitoDeRateio
    {
        public int Id { set; get; }
        public int? IdProposta { set; get; }
        public int IdRateio { set; get; }
        public int IdColaborador { set; get; }
        public string Descricao { set; get; }
        public decimal Valor { set; get; }
        public DateTime DataDeDebito { get; set; }
        public virtual Propostas.Proposta Proposta { set; get; }
        public virtual Rateio Rateio { set; get; }
        public virtual Contas.Colaborador Colaborador { set; get; }

    }
}
