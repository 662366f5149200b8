/*
 * Card limit amount held against a current account string.
 */
namespace ParceiroRural.Domain.MundoAtual
{
    public sealed class LimiteDoCartao
    {
        public int Id { get; set; }
        public string ContaCorrente { get; set; }
        public decimal Valor { get; set; }
    }
}
