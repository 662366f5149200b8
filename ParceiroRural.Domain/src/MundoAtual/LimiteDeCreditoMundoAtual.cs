/*
 * Credit limit data per document and resource type. The limit, the amount used and the total
 * available are stored as separate values, alongside a risk rating and a pre-approval flag.
 */
using ParceiroRural.Domain.Gerais.Enums;

namespace ParceiroRural.Domain.MundoAtual
{
    public sealed class LimiteDeCreditoMundoAtual
    {
        public int Id { get; set; }
        public string Documento { get; set; }
        public string Risco { get; set; }
        public decimal ValorDoLimite { get; set; }
        public decimal ValorUtilizadoDoLimite { get; set; }
        public decimal ValorTotalDisponivel { get; set; }
        public TipoDeRecurso TipoDeRecurso { get; set; }
        public bool PreAprovado { get; set; }
    }
}
