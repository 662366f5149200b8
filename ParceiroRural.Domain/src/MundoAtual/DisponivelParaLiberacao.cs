/*
 * A decimal Valor available for release, tied to a ContaCorrente string.
 */
namespace ParceiroRural.Domain.MundoAtual
{
    public sealed class DisponivelParaLiberacao
    {
        public int Id { get; set; }
        public string ContaCorrente { get; set; }
        public decimal Valor { get; set; }
    }
}
