/*
 * For each current account, holds a name plus two balances: Saldo and a separate SaldoAvalista.
 */
namespace ParceiroRural.Domain.MundoAtual
{
    public sealed class Comprometimento
    {
        public int Id { get; set; }
        public string Nome { get; set; }
        public string ContaCorrente { get; set; }
        public decimal SaldoAvalista { get; set; }
        public decimal Saldo { get; set; }
    }
}
