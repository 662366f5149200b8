/*
 * Carries one rateio row: the source id and description, Valor, DataDeRecebimento and a Saldo that
 * is stored separately rather than derived from Valor here.
 */
using Helper;
using System;

namespace ParceiroRural.Domain.ViewModels
{
    [FastReflectionDefault]
    public sealed class RateioViewModel
    {
        public int Id { get; set; }
        public int IdFonteDeRecurso { get; set; }
        public decimal Valor { get; set; }
        public DateTime DataDeRecebimento { get; set; }
        public string DescricaoDaFonteDeRecurso { get; set; } = null!;
        public decimal Saldo { get; set; }
    }
}
