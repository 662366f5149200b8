/*
 * One labelled result row; Porcentagem and Inteiro are set on percentage and whole-number rows.
 */
namespace ParceiroRural.Domain.CapacidadesDePagamento.Models
{
    public sealed class Linha
    {
        public string Texto { get; set; }
        public decimal Valor { get; set; }
        public bool Porcentagem { get; set; }
        public bool Inteiro { get; set; }
    }
}
